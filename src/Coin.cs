using System.Collections;
using UnityEngine;

/// <summary>
/// Pooled gold pop-up shown where an enemy died; it goes back to the pool after showTime.
/// </summary>
public class Coin : MonoBehaviour
{
    public float showTime;

    private void OnEnable()
    {
        StartCoroutine(TurnOff());
    }
    IEnumerator TurnOff()
    {
        yield return new WaitForSeconds(showTime);
        gameObject.SetActive(false);
    }
}
