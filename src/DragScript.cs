/*
 * Moves the bait sideways by dragging one finger while MoveScript's HOOK_STATE is "caughting". It
 * keeps the LineRenderer's second point on the bait, and in LateUpdate keeps the bait inside the
 * camera's horizontal view. Start must run first, because it fills the baitScript, linerend and
 * moveScp references that the frame methods read.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragScript : MonoBehaviour
{
    public GameObject line;
    LineRenderer linerend;
    /// <summary>
    /// Static, so it is shared by every DragScript; this class only ever sets it to false.
    /// </summary>
    public static bool isDragging;
    public GameObject bait;
    public MoveScript moveScp;
    public BaitScript baitScript; 
    public float speed = 10f;
    private bool dragging = false;
    private Vector3 mouseStartPos, baitStartPos, move, mousePos, lastmove;
    private float touchX, touchY;
    private Vector3 touchScreen;
    private bool moveHook;

    void Start()
    {
        Debug.Log("start DragScipt");
        moveHook = true;
        // Start replaces whatever baitScript and moveScp were assigned in the inspector with the
        // components found at runtime.
        baitScript = bait.gameObject.GetComponent<BaitScript>();
        linerend = line.gameObject.GetComponent<LineRenderer>();
        moveScp = gameObject.GetComponent<MoveScript>();
        Debug.Log("end DragScipt");
    }
    private void dragHook(){
        touchX = Input.GetAxis("Mouse X");
        // The bait moves by touch delta times speed times deltaTime. Example: 20 pixels, speed 10,
        // deltaTime 0.02 gives 20 × 10 × 0.02 = 4 units. Movement stops once catchCount reaches
        // maxCatch.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved && baitScript.catchCount < baitScript.maxCatch)
        {
            if(bait.transform.position.x < 1f || bait.transform.position.x > -1f){
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                bait.transform.Translate(touchDeltaPosition.x * (speed * Time.deltaTime), 0f , 0f);
            }
        }else{
            isDragging = false;
        }
        // At full catch the bait is pinned 0.08 to the right of line point 0.
        if(baitScript.catchCount == baitScript.maxCatch){
            bait.transform.position = new Vector3(linerend.GetPosition(0).x + 0.08f, bait.transform.position.y, bait.transform.position.z);
        }
        // The -0.08 cancels the 0.08 above, so when the bait is pinned the line end sits straight
        // under point 0.
        linerend.SetPosition(1, new Vector3((bait.transform.position.x - 0.08f), (bait.transform.position.y + 0.1f), 1f )); 
        
    }
    private void clampHook(){
        // The bait goes through viewport space so its x can be clamped to 0..1, the left and right
        // screen edges. LateUpdate runs this after Update's drag, so a drag never leaves the bait
        // off screen.
        touchScreen = Camera.main.WorldToViewportPoint(bait.transform.position);
        touchScreen.x = Mathf.Clamp01(touchScreen.x);
        bait.transform.position = Camera.main.ViewportToWorldPoint(touchScreen); 
    }
    private void LateUpdate() {
        clampHook();
    }
    void Update()
    {
        if(moveScp.HOOK_STATE == "caughting"){
            dragHook();
        }
    }
}
