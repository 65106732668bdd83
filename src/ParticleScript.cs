using UnityEngine;

public class ParticleScript : MonoBehaviour
{
    private ParticleSystem bubble;
    public float delayTime; //how late the spawning occurs
    private float timer;

    private bool timeOut;

    // Start is called before the first frame update
    void Start()
    {
        bubble = gameObject.GetComponent<ParticleSystem>();

        // Any positive delay set in the inspector is replaced by a random 3 to 5 s, so bubbles
        // start at different times; zero or less keeps its value.
        if (delayTime > 0)
        {
            delayTime = Random.Range(3f, 5f); //set them differ time
        }
    }

    // Update is called once per frame
    void Update()
    {
        //run timer to start in spawning the bubble
        if (timeOut == false)
        {
            timer += Time.deltaTime;
        }

        if (timeOut == false && timer > delayTime)
        {
            // timeOut stops the timer and this call, so Play runs once.
            bubble.Play();
            timeOut = true;
        }
    }
}
