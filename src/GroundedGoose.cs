using UnityEngine;

public class GroundedGoose : MonoBehaviour
{
    private GameObject goose;
    private BoxCollider2D gcb;
    private int groundContacts;
    // Start is called before the first frame update
    void Start()
    {
        // Requires a parent carrying GooseMovement, looked up on every ground contact.
        goose = gameObject.transform.parent.gameObject;
        gcb = gameObject.GetComponent<BoxCollider2D>();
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
            goose.GetComponent<GooseMovement>().isGroundedg = true;
        }
        // Ignores only this child's collider; the goose's own collider reacts separately.
        if (collision.collider.tag == "Flag" || collision.collider.tag == "Poop" || collision.collider.tag == "Coffee")
        {
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), gcb);
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        // Clears the flag only when no ground collider is still touched.
        if (collision.collider.tag == "Ground")
        {
            goose.GetComponent<GooseMovement>().isGroundedg = --groundContacts > 0;
        }
        
    }
}
