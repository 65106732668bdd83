/*
 * Drives a fish that patrols back and forth until it is baited. Start picks a random speed, scale
 * and heading, then loops over pairs of opposite MoveObject legs, mirroring the sprite after each
 * leg; MoveObject writes the opposite heading into direction as it moves. Update watches baited
 * and, once it is true, stops every coroutine so the patrol halts. OnTriggerEnter2D reacts to
 * touching the bait while the hook's state is "caughting", freeing the body's constraints and
 * raising its gravity scale. The hook and bait are found by tag in Start, so both must exist in
 * the scene before it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FishScript : MonoBehaviour
{

    private GameObject hook;
    private GameObject bait;
    /// <summary>
    /// Read by Start's loop and by Update; once true, Update halts every coroutine on each frame.
    /// </summary>
    public bool baited;
    public int price;
    public int depthMin;
    public int depthMax;
    public bool shinyAvailable;
    public Sprite shinySprite;
    [HideInInspector]
    public bool isShiny = false;

    [HideInInspector]
    public bool justDragged = false;

    /// <summary>
    /// Heading for the next patrol pass; MoveObject overwrites it with the opposite heading while
    /// moving, so the next pass of Start's loop begins the other way.
    /// </summary>
    public string direction = "left";
    private float initSpeed = 4f;
    /// <summary>
    /// Seconds per patrol leg: MoveObject's progress grows by deltaTime / duration, so with 3 a leg
    /// lasts about 3 seconds unless a horizontal leg passes |x| &gt; 4 first.
    /// </summary>
    public float duration = 3f;
    public string fishName = "nemo";
    public float speedRotation = 10f;
    public enum FishCategory
    {
        RARE,
        REGULAR,
        SHINY
    };
    public FishCategory fishCategory;
    private BaitScript baitScript;
    SpriteRenderer spriteR;
    private Rigidbody2D rigidbodyComponent;
    private MoveScript moveScp;
    private int randomDirection;
    private float randomScale;
    private IEnumerator moveObject;
    private bool connectToBait;
    private GameObject baitCollider;
    private bool moveFish;

    // Use this for initialization
    IEnumerator Start()
    {
        justDragged = false;
        if (rigidbodyComponent == null)
        {
            rigidbodyComponent = GetComponent<Rigidbody2D>();
        }
        // Integer Random.Range excludes the max, so this is 0..99; it must be set before
        // SetRandomProperty, which reads it.
        randomDirection = Random.Range(0, 100);
        hook = GameObject.FindWithTag("Hook");
        bait = GameObject.FindWithTag("Bait");
        // moveScp and baitScript are read in OnTriggerEnter2D, so the tagged hook and bait must
        // carry these components.
        moveScp = hook.gameObject.GetComponent<MoveScript>();
        spriteR = this.gameObject.GetComponent<SpriteRenderer>();
        baitScript = bait.gameObject.GetComponent<BaitScript>();

        SetRandomProperty();
        moveFish = true;
        // Each pass runs two opposite legs; after each leg the scale sign flips (x for horizontal,
        // y for vertical) so the sprite faces the new heading.
        while (baited == false)
        {
            if (direction == "left")
            {
                yield return StartCoroutine(MoveObject("left", initSpeed));
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);


                yield return StartCoroutine(MoveObject("right", initSpeed));
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);

            }

            else if (direction == "right")
            {

                yield return StartCoroutine(MoveObject("right", initSpeed));
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);


                yield return StartCoroutine(MoveObject("left", initSpeed));
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);


            }

            else if (direction == "up")
            {
                yield return StartCoroutine(MoveObject("up", initSpeed));
                transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);


                yield return StartCoroutine(MoveObject("down", initSpeed));
                transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);

            }
            else if (direction == "down")
            {
                yield return StartCoroutine(MoveObject("down", initSpeed));
                transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);


                yield return StartCoroutine(MoveObject("up", initSpeed));
                transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);


            }

        }
    }
    IEnumerator MoveObject(string direct, float speed)
    {
        float i = 0.0f;
        // Example: duration 3 gives rate 0.333; at 60 fps i grows about 0.0056 per frame, so the
        // leg runs about 180 frames and covers speed × 3 units.
        float rate = 1.0f / duration;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            if (direct == "left")
            {
                transform.Translate(Vector3.left * speed * Time.deltaTime);
                direction = "right";
                // Horizontal legs end early once the fish is more than 4 units from x = 0 on
                // either side; vertical legs have no such bound.
                if (Mathf.Abs(transform.position.x) > 4)
                {
                    yield break;
                }
            }

            else if (direct == "right")
            {

                transform.Translate(Vector3.right * speed * Time.deltaTime);
                direction = "left";
                if (Mathf.Abs(transform.position.x) > 4)
                {
                    yield break;
                }

            }
            else if (direct == "up")
            {
                transform.Translate(Vector3.up * speed * Time.deltaTime);
                direction = "down";
            }
            else if (direct == "down")
            {
                transform.Translate(Vector3.down * speed * Time.deltaTime);
                direction = "up";
            }

            yield return null;
        }
    }

    void Update()
    {

        if (baited)
        {
            if (fishCategory == FishCategory.SHINY)
            {
                // Shiny fish hide their first child once caught; GetChild(0) needs at least one
                // child to exist.
                transform.GetChild(0).gameObject.SetActive(false);
            }
            // Stops Start's patrol loop and any running MoveObject leg; being in Update, this
            // repeats each frame while baited stays true.
            StopAllCoroutines();

        }
    }

    private void FixedUpdate()
    {
    }

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        BaitScript baitC = otherCollider.gameObject.GetComponent<BaitScript>();
        HingeJoint2D baitHingeScript = this.gameObject.GetComponent<HingeJoint2D>();

        // Records the bait collider only while the hook state is "caughting" and the bait still
        // has capacity, with catchCount below maxCatch.
        if (baitC != null && moveScp.HOOK_STATE == "caughting" && baitScript.catchCount < baitScript.maxCatch)
        {
            baitCollider = otherCollider.gameObject;
            connectToBait = true;
            moveFish = false;

        }
        // Unlike the check above, this ignores catch capacity but needs the collider tagged
        // "Bait"; removing all constraints and setting gravity scale 100 hands the fish to physics
        // with a strong pull.
        if (baitC != null && moveScp.HOOK_STATE == "caughting" && otherCollider.tag == "Bait")
        {

            this.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            this.GetComponent<Rigidbody2D>().gravityScale = 100;
        }

    }

    void setUpward()
    {
        // Crabs keep their orientation; other fish turn 90 degrees about z, with the sign chosen
        // from the current heading.
        if (fishName != "crab" && fishName != "yellowcrab")
        {
            if (direction == "left")
            {
                transform.Rotate(0, 0, 90);
            }
            else if (direction == "right")
            {
                transform.Rotate(0, 0, -90);
            }
            else if (direction == "up")
            {
                transform.Rotate(0, 0, -90);
            }
            else if (direction == "down")
            {
                transform.Rotate(0, 0, 90);
            }
        }
    }

    private void SetRandomProperty()
    {
        initSpeed = Random.Range(0.5f, 4f);
        randomScale = Random.Range(0.3f, 0.5f);
        // Fish named in no branch keep their Inspector heading and scale; for them only initSpeed
        // and randomScale change.
        if (fishName == "nemo" || fishName == "yellownemo" || fishName == "greenfish" || fishName == "mackerel" ||
            fishName == "shrimp" || fishName == "yellowshrimp" || fishName == "redfish" ||
            fishName == "blueredfish" || fishName == "yellowblueredfish")
        {
            // Values 51..99 (49 of 100) head left with x negated to mirror the sprite; 0..50 (51
            // of 100) head right.
            if (randomDirection > 50)
            {
                direction = "left";
                transform.localScale = new Vector3(-randomScale, randomScale, 0);
            }
            else if (randomDirection <= 50)
            {
                direction = "right";
                transform.localScale = new Vector3(randomScale, randomScale, 0);
            }
        }
        else if (fishName == "lobster")
        {

            // Lobsters move vertically: turned 90 degrees for up, or -90 with y negated for down.
            if (randomDirection > 50)
            {
                direction = "up";
                transform.localScale = new Vector3(randomScale, randomScale, 0);
                transform.Rotate(0, 0, 90);
            }
            else if (randomDirection <= 50)
            {
                direction = "down";
                transform.localScale = new Vector3(randomScale, -randomScale, 0);
                transform.Rotate(0, 0, -90);
            }
        }
        else if (fishName == "crab" || fishName == "yellowcrab")
        {
            if (randomDirection > 50)
            {
                direction = "left";
                transform.localScale = new Vector3(-randomScale, randomScale, 0);
            }
            else if (randomDirection <= 50)
            {
                direction = "right";
                transform.localScale = new Vector3(randomScale, randomScale, 0);
            }
        }
    }
}
