using UnityEngine;

public class cameraFollow : MonoBehaviour
{
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Keeps the runner 10 units left of view centre with fixed height and depth.
        transform.position = new Vector3(player.position.x +10, 0, -10);
    }
}
