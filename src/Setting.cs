using UnityEngine;

/// <summary>
/// The settings panel. Showing it loads the saved settings, hiding it saves them; music and effects
/// follow them. pushTogle is only stored.
/// </summary>
public class Setting : MonoBehaviour
{
    public float sliderValue;
    public bool bgmTogle;
    public bool effectTogle;
    public bool pushTogle;

    private void OnEnable()
    {
        DataController.Inst.LoadSetting(this);
        Apply();
    }
    private void OnDisable()
    {
        DataController.Inst.SaveSetting(this);
        Apply();
    }
    private void Apply()
    {
        SoundController.inst.BGM.mute = !bgmTogle;
        SoundController.inst.Effect.mute = !effectTogle;
        SoundController.inst.BGM.volume = sliderValue;
        SoundController.inst.Effect.volume = sliderValue;
    }
}
