using UnityEngine;

public class gooseMov : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
       // Moves right at one unit per second regardless of any physics body.
       transform.position += Vector3.right * Time.deltaTime;
    }
}
