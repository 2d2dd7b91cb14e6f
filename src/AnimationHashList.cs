using UnityEngine;

/// <summary>
/// Animator parameter hashes shared by the scripts.
/// </summary>
public static class AnimationHashList
{
    public static readonly int deadAnimationHash = Animator.StringToHash("Dead");
}
