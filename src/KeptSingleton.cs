using UnityEngine;

/// <summary>
/// A service kept across scene loads: the first copy becomes inst and stays, and a copy in a
/// reloaded scene removes itself.
/// </summary>
public abstract class KeptSingleton<T> : MonoBehaviour where T : KeptSingleton<T>
{
    public static T inst;

    private void Awake()
    {
        if (inst != null)
        {
            Destroy(gameObject);
            return;
        }
        inst = (T)this;
        DontDestroyOnLoad(gameObject);
    }
}
