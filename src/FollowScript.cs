using UnityEngine;

public class FollowScript : MonoBehaviour
{
    public GameObject hook;
    float offset;
    // Start is called before the first frame update
    void Start()
    {
        // The vertical gap to the hook is measured once and then kept every frame.
        offset = transform.position.y - hook.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        // x is pinned at 0 and z at -10, so only the vertical position follows the hook.
        transform.position = new Vector3(0, hook.transform.position.y + offset, -10);
    }
}
