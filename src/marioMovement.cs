/*
 * Drives the player each frame. Horizontal input moves the transform directly, and a jump impulse
 * fires only while isGrounded, which the Grounded child writes. Holding down lays the player,
 * stopping movement and disabling its box collider. Coffee and Poop contacts destroy the pickup
 * and start frame-count timers that change speed, while Goose and Flag contacts load other scenes,
 * and Flag also adds a win.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class marioMovement : MonoBehaviour
{
    public bool canMove = true;
    private BoxCollider2D bc;
    [SerializeField]
    private LayerMask lm;
    public Animator animator;
    private Rigidbody2D rb;
    public Vector2 jump;
    public bool isGrounded;
    public bool laying;
    public float speedboost;
    public float speedslow;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        bc = GetComponent<BoxCollider2D>();
        // Overwrites any inspector value, so every jump is a 10-unit upward impulse.
        jump = new Vector2(0, 10);
    }

    // Update is called once per frame
    void Update()
    {
        if (canMove == true)
        {
            Jump();

            // This is not exclusive with the branch below: while boosted, speedslow is not
            // positive, so the else also runs and full input moves 4 + 2 = 6 units per second.
            if (speedboost > 0)
            {
                Vector3 movement = new Vector3(Input.GetAxis("Horizontal"), 0f, 0f);
                transform.position = transform.position + movement * Time.deltaTime * 4f;
            }

            if (speedslow > 0)
            {
                Vector3 movement = new Vector3(Input.GetAxis("Horizontal"), 0f, 0f);
                transform.position = transform.position + movement * Time.deltaTime;
            }
            else
            {
                Vector3 movement = new Vector3(Input.GetAxis("Horizontal"), 0f, 0f);
                transform.position = transform.position + movement * Time.deltaTime * 2f;
            }
        }
        // Timers drop by one per frame, so 750 lasts 750 frames, about 12.5 seconds at 60 fps.
        speedboost -= 1;
        speedslow -= 1;
        // Runs after the movement check, so a canMove change made here takes effect next frame.
        lay();

        animator.SetFloat("horizontal", Input.GetAxis("Horizontal"));
        animator.SetBool("grounded", isGrounded);
        animator.SetBool("laying", laying);
    }

    private void Jump()
    {
        if (Input.GetButtonDown("Jump") && isGrounded == true)
        {

            rb.AddForce(jump, ForceMode2D.Impulse);
        }
    }

    private void lay()
    {
        if (Input.GetKey("down"))
        {
            laying = true;
            canMove = false;
            bc.enabled = false;

        }
        else
        {
            laying = false;
            canMove = true;
            bc.enabled = true;
        }
    }




    private void speedBoost()
    {
        speedboost = 750;
        speedslow = 0;

    }

    private void speedSlow()
    {
        speedslow = 750;
        speedboost = 0;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Coffee")
        {
            Destroy(collision.gameObject);
            speedBoost();
        }

        if (collision.collider.tag == "Poop")
        {
            Destroy(collision.gameObject);
            speedSlow();
        }

        if (collision.collider.tag == "Goose")
        {
            //GAME OVER 
            SceneManager.LoadScene(2);
        }

        if (collision.collider.tag == "Flag")
        {
            SceneManager.LoadScene(4);
            // LoadScene finishes after this frame, so this call still runs, and the static count
            // outlives the scene change.
            winCount.addWin();
        }

    }
}
