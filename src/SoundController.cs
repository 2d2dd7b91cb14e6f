using UnityEngine;

/// <summary>
/// Music and effects. EffectSound plays an interface sound (0 button, 1 purchase, 3 game over, 9
/// countdown beep), PlayEffectSound one of the ship's (fire, death), each once on Effect.
/// </summary>
public class SoundController : MonoBehaviour
{
    public static SoundController inst;

    public AudioSource BGM;
    public AudioSource Effect;
    public AudioClip[] effectClips;
    public AudioClip[] playerClips;

    private void Awake()
    {
        inst = this;
    }
    public void EffectSound(int numb)
    {
        Effect.PlayOneShot(effectClips[numb]);
    }
    public void PlayEffectSound(int numb)
    {
        Effect.PlayOneShot(playerClips[numb]);
    }
}
