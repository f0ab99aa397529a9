/*
 * Controls the jumping cat. A click while the cat is grounded and allowed to jump applies an
 * upward impulse, and horizontal movement is frozen while the cat is in the air. Falling at or
 * faster than deadSpeed ends the game through the controller. Trigger scripts set the grounded
 * flag from outside.
 */
using UnityEngine;

public class ZipZipCat : MonoBehaviour
{
    public static ZipZipCat instance;
    Rigidbody2D rb;
    public float jumpPower;
    public Vector2 jump;
    public float verticalSpeed;
    public float deadSpeed=-5f;
    public float jumpDistance = 2f;
    public bool isGrounded;
    Animator animator;
    public GameObject startPosition;
    public GameObject continuePosition;
    public bool canJump = true;
    public GameObject groundPrefab;
    public  int lastJumpCount;
    public int _lastJumpCount;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        rb = GetComponent<Rigidbody2D>();
        // Built once in Start, so changing jumpDistance later in the Inspector does not change the
        // jump.
        jump = new Vector2(0,jumpDistance);
        animator = GetComponent<Animator>();
        isGrounded = true;
        lastJumpCount= ZipZipGameController.instance.ZipJump;
    }


    // Update is called once per frame
    void Update()
    {
        lastJumpCount= ZipZipGameController.instance.ZipJump;
        if (Input.GetMouseButtonDown(0) && isGrounded && canJump)
        {           
            rb.AddForce(jump* jumpPower, ForceMode2D.Impulse);
            animator.SetTrigger("WhiteCatJump");
        }
        
        if(isGrounded == false) 
        {
            rb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
        }
        else
        {
            rb.constraints = RigidbodyConstraints2D.FreezeRotation;

        }
        
        verticalSpeed = rb.velocity.y;   

        // With the default of -5, any downward speed of 5 units per second or more calls CatDead.
        if (verticalSpeed <= deadSpeed)
        {
            CatDead();
        }

        if (verticalSpeed < -12f)
        {
            animator.SetBool("WhiteCatFall",true);
        }
        else 
        {
            animator.SetBool("WhiteCatFall",false);
        }

    }

    public void CatDead()
    {
        ZipZipGameController.instance.GameOver();
    }
}    
