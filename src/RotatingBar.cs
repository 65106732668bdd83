using UnityEngine;

/// <summary>
/// Swings between -90 and +90 degrees while rotate is true. A tap while the hook is idle stops it
/// and casts: 90 - |angle| whole metres are added to this cast only, and the hook is thrown.
/// </summary>
public class RotatingBar : MonoBehaviour
{
    public bool rotate = true;

    public float rotationSpeed = 180f;

    private float angle;

    void Update()
    {
        if (rotate == false)
        {
            return;
        }

        MoveScript move = MoveScript.instance;
        if (Input.GetMouseButtonDown(0) && move.HOOK_STATE == "idle")
        {
            rotate = false;
            move.addLengthByRotatingBar((int)(90f - Mathf.Abs(angle)));
            // countingFish shows the upgrade buttons again, and CollectMoney the ui.
            move.ui.SetActive(false);
            move.lengthButton.SetActive(false);
            move.strengthButton.SetActive(false);
            move.earningsButton.SetActive(false);
            move.HOOK_STATE = "throwing";
            return;
        }

        angle += rotationSpeed * Time.deltaTime;
        if (Mathf.Abs(angle) >= 90f)
        {
            angle = Mathf.Clamp(angle, -90f, 90f);
            rotationSpeed = -rotationSpeed;
        }
        transform.rotation = Quaternion.Euler(0, 0, angle);
    }
}
