using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The run's score, gold and fever gauge. Kills lower the gauge; when it is empty the ship's fever
/// object is shown for a while, then the gauge is full again.
/// </summary>
public class UIController : MonoBehaviour
{
    public static UIController inst;

    public Text scoreText;
    public Text getGoldText;
    public Slider feverSlider;
    public GameObject feverObject;
    public float feverTime;
    public bool feverFlag;

    private void Awake()
    {
        inst = this;
    }
    public void UpdateScore()
    {
        scoreText.text = string.Format("{0}", GameController.Inst.score);
    }
    public void UpdateGetGold()
    {
        getGoldText.text = string.Format("{0}", GameController.Inst.getGold);
    }
    public IEnumerator FeverCor()
    {
        while (true)
        {
            feverFlag = false;
            feverObject.SetActive(false);
            feverSlider.value = 1f;
            yield return new WaitUntil(() => feverSlider.value <= 0f);
            feverFlag = true;
            feverObject.SetActive(true);
            yield return new WaitForSeconds(feverTime);
        }
    }
}
