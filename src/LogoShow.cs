using UnityEngine;

public class LogoShow : MonoBehaviour
{
    public GameObject logo;
    private bool isShow = true;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // isShow is never cleared, so later clicks repeat the hide with no further effect.
        if (Input.GetMouseButtonDown(0) && isShow)
            logo.SetActive(false);
    }
}
