/*
 * Turns the mouse into a slicing blade. Pressing starts a cut with a trail, holding moves the
 * rigidbody to the pointer each frame, and releasing ends the cut and resets the combo. The circle
 * collider is on only while the pointer moves faster than a threshold, so a resting pointer slices
 * nothing. Each fruit touched during one cut raises the combo count.
 */
using UnityEngine;

public class NinjaBlade : MonoBehaviour
{
    public GameObject bladeTrailPrefab;
    GameObject currnetBladeTrail;

    bool isCutting;
    
    Vector2 previousPosition;
    
    Rigidbody2D rb;
    Camera cam;
    public float minCuttingVelocity = .001f;

    CircleCollider2D col2d;

    public int comboCount = 0;
    void Start()
    {
        cam = Camera.main;
        rb = GetComponent<Rigidbody2D>();
        col2d = GetComponent<CircleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            StartCutting();

        } else if(Input.GetMouseButtonUp(0)){
            StopCutting();
        }

        if(isCutting)
        {
            UpdateCut();
        }

    }

        void UpdateCut(){
        Vector2 newPosition = cam.ScreenToWorldPoint(Input.mousePosition);
        rb.position = newPosition;

        // The distance moved since the last frame is multiplied by frame time: 0.5 world units in
        // a 0.02 s frame gives 0.01, above the default 0.001, so the collider turns on.
        float velocity = (newPosition - previousPosition).magnitude * Time.deltaTime;

        if(velocity > minCuttingVelocity)
        {
            col2d.enabled = true;
        } else {
            col2d.enabled = false;
        }

        previousPosition = newPosition;
    }

    void StartCutting()
    {
        isCutting = true;
        currnetBladeTrail = Instantiate(bladeTrailPrefab, transform);
        previousPosition = cam.ScreenToWorldPoint(Input.mousePosition);

        // The collider stays off until the first fast movement.
        col2d.enabled = false;
    }

    void StopCutting(){
        comboCount = 0;

        isCutting = false;
        // The trail is detached so it stays where it was while it fades, and it is removed after
        // two seconds.
        currnetBladeTrail.transform.SetParent(null);
        Destroy(currnetBladeTrail, 2f);
        col2d.enabled = false;
    }

    void OnTriggerEnter2D(Collider2D col) {
        if(col.tag == "Fruit") {
            comboCount += 1;
            // Once a hit, so a combo method is called once as the count reaches 3, 4 or 5.
            ComboCounter();
        }
    }

    public void ComboCounter(){
        // Only counts 3, 4 and 5 reach the game controller; 1 and 2 just log, and six or more do
        // nothing.
        if (comboCount == 3){
                NinjaGameController.instance.ComboThree();
            }

            if (comboCount == 4){
                NinjaGameController.instance.ComboFour();
            }

            if (comboCount == 5){
                NinjaGameController.instance.ComboFive();
            }

            if (comboCount == 2) {
                Debug.Log("2 cut");
            }

            if (comboCount == 1) {
                Debug.Log("1 cut");
            }
    }
    
}
