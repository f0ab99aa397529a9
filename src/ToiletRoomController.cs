/*
 * Counts down a wait timer. Once the timer has run out and the toilet status is at most 20, the
 * status refills to 100 and the action is saved. The cat animator shows mess while the status is
 * at most 60.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToiletRoomController : MonoBehaviour
{
    public float waitTime;
    public FloatVariable toiletStatus;
    public ActionManager actionManager;
    public Animator catAnimator;

    void Update()
    {
        waitTime -= Time.deltaTime;

        if (waitTime <= 0 && toiletStatus.Value <= 20)
        {
            toiletStatus.Value = 100;
            actionManager.SaveAction("ToiletStatus", null);
        }
        if (toiletStatus <= 60)
        {
            catAnimator.SetBool("IsThereShit", true);
        }
        else
        {
            catAnimator.SetBool("IsThereShit", false);
        }
    }
}
