/*
 * Moves the goose left one unit per second, copies the isGroundedg flag that GroundedGoose writes
 * into the animator, and destroys the goose when it touches a Boundary.
 */
using UnityEngine;

public class GooseMovement : MonoBehaviour
{
    public Animator animatorg;
    public bool isGroundedg;
    private BoxCollider2D bcg;
    // Start is called before the first frame update
    void Start()
    {
        bcg = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {

        animatorg.SetBool("gooseGrounded", isGroundedg);
        transform.position += Vector3.left * Time.deltaTime;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Boundary")
        {
            Destroy(gameObject);
        }
        if (collision.collider.tag == "Poop" || collision.collider.tag == "Coffee" || collision.collider.tag == "Flag")
        {
            // Turns off further contacts between this box collider and poop, coffee or flag
            // objects, so the goose passes through them.
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), bcg);
        }
    }
}
