/*
 * Counts the Ground colliders this child object touches and sets its parent's
 * marioMovement.isGrounded from that count, so the parent can jump only while this child rests on
 * ground.
 */
using UnityEngine;

public class Grounded : MonoBehaviour
{
    private GameObject uwoMario;
    private int groundContacts;
    // Start is called before the first frame update
    void Start()
    {
        uwoMario = gameObject.transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Ground")
        {
            groundContacts++;
            uwoMario.GetComponent<marioMovement>().isGrounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.tag == "Ground")
        {
            // Decrements before comparing, so leaving one of two grounds leaves 1 and the flag
            // stays true, while leaving the last gives 0 and false.
            uwoMario.GetComponent<marioMovement>().isGrounded = --groundContacts > 0;
        }
    }
}
