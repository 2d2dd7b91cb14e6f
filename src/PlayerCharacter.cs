/*
 * Handles the player sprite's death. An Enemy or Boundary hit sets the dead flag on its own
 * animator and the camera's, halts the game coroutines and hides the joystick. Restart clears both
 * flags, Dead shows the death panel, and DeadSound vibrates and plays the death sound.
 */
using UnityEngine;

public class PlayerCharacter : MonoBehaviour
{
    private Animator anim;
    private Animator cameraAnim;
    public EdgeCollider2D edgeCol;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        // Takes the first Camera found, which must carry an Animator.
        cameraAnim = FindObjectOfType<Camera>().GetComponent<Animator>();
        edgeCol = GetComponent<EdgeCollider2D>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("Enemy"))
        {
            anim.SetBool(AnimationHashList.deadAnimationHash, true);
            cameraAnim.SetBool(AnimationHashList.deadAnimationHash, true);
            GameController.Inst.StopCor();
            PlayerController.Inst.joyStickAdd.SetActive(false);
        }
        else if(collision.gameObject.CompareTag("Boundary"))
        {
            anim.SetBool(AnimationHashList.deadAnimationHash, true);
            cameraAnim.SetBool(AnimationHashList.deadAnimationHash, true);
            GameController.Inst.StopCor();
            PlayerController.Inst.joyStickAdd.SetActive(false);
        }
    }
    public void DeadSound()
    {
        Handheld.Vibrate();
        SoundController.inst.PlayEffectSound(PlayerController.Inst.deadSoundID);
    }
    public void Restart()
    {
        anim.SetBool(AnimationHashList.deadAnimationHash, false);
        cameraAnim.SetBool(AnimationHashList.deadAnimationHash, false);
    }
    public void Dead()
    {
        PlayerController.Inst.deadSign.SetActive(true);
    }
}
