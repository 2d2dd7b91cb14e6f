/*
 * Shows a countdown value on a UI Text, writing GO instead of 0, and can deactivate its own
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartTimer : MonoBehaviour
{
    public Text timeText;
    Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }
    public void StartTimerWork(int time)
    {
        timeText.text = string.Format("{0}", time);
        // At zero, GO overwrites the digit set just above.
        if(time == 0)
        {
            timeText.text = string.Format("GO");
        }
    }
    public void TurnOff()
    {
        gameObject.SetActive(false);
    }
}
