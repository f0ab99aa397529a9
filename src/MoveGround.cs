/*
 * Drives one moving platform in the climbing game. The platform bounces left and right between
 * walls tagged WallRight and WallLeft, and when it is created it may place a coin or diamond on
 * itself. Each frame, Update measures the cat's distance and height relative to the platform,
 * tries DestroyGround, and then sets the horizontal velocity. DestroyGround spawns the next
 * platform createDistance above this one and destroys this one, with a flag making sure this
 * happens only once.
 */
using UnityEngine;

public class MoveGround : MonoBehaviour
{
    Rigidbody2D groundRb;
    SpriteRenderer render;

    public float smoothSpeed;
    public bool right;
    public GameObject cat;
    public bool isCatEnter;
    public float distance;
    public float destroyDistance;
    public float plusDistance;
    public GameObject ground;
    public bool createdNewGround;
    public float createDistance;
    public Transform giftPoint;
    public GameObject coinPrefab;
    public GameObject diamondPrefab;
    public bool isThereCoin;

    private void Awake()
    {
        // The coin has a 1-in-10 chance. The 1-in-50 diamond roll is used only when the coin roll
        // misses, so at most one gift spawns.
        int random = Random.Range(0, 10);
        int random2 = Random.Range(0, 50);

        if (random == 1)
        {
            Instantiate(coinPrefab, giftPoint);
            isThereCoin = true;
        }
        else if (random2 == 1)
        {
            Instantiate(diamondPrefab, giftPoint);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        groundRb = GetComponent<Rigidbody2D>();
        right = true;
        cat = GameObject.FindGameObjectWithTag("Player");
        ground = Resources.Load<GameObject>("Objects/RockPrefab");
        Time.timeScale = 1;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "WallRight")
        {
            right = false;
        }

        if (col.tag == "WallLeft")
        {
            right = true;
        }

        if (col.tag == "Player")
        {
            isCatEnter = true;
        }
    }

    public void DestroyGround()
    {
        // All four must hold: the cat is far enough away, the cat has touched this platform, no
        // successor exists yet, and the cat is level with or above the platform.
        if (distance >= destroyDistance && isCatEnter == true && createdNewGround == false && plusDistance >= 0)
        {
            Instantiate(ground, new Vector2(transform.position.x, transform.position.y + createDistance), Quaternion.identity);
            createdNewGround = true;
            Destroy(gameObject, 0.2f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector2.Distance(transform.position, cat.transform.position);
        plusDistance = cat.transform.position.y - transform.position.y;
        DestroyGround();

        if (right == true)
        {
            groundRb.velocity = new Vector2(smoothSpeed, 0);
        }
        else if (right == false)
        {
            groundRb.velocity = new Vector2(-smoothSpeed, 0);
        }
    }
}
