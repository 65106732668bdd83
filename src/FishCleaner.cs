/*
 * While the static CanClean is set, a Fish-tagged object entering this trigger is destroyed with a
 * chance of 29 in 99, because Range(1,100) gives 1 to 99.
 */
using UnityEngine;

public class FishCleaner : MonoBehaviour
{
    public static bool CanClean;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(CanClean && collision.tag == "Fish" && Random.Range(1,100) < 30){
            Destroy(collision.gameObject);
        }
    }
}
