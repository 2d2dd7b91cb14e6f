using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The home screen: the gold total and the play button, which loads the game scene.
/// </summary>
public class HomeUIController : MonoBehaviour
{
    public static HomeUIController inst;

    public Text goldText;
    public Button playButton;

    private void Awake()
    {
        inst = this;
        playButton.onClick.AddListener(Play);
    }
    private void Start()
    {
        UpdateGold();
    }
    public void UpdateGold()
    {
        goldText.text = string.Format("{0}", DataController.Inst.gold);
    }
    private void Play()
    {
        SoundController.inst.EffectSound(0);
        SceneManager.LoadScene(2);
    }
}
