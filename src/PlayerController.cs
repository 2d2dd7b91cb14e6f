using UnityEngine;

/// <summary>
/// The ship in a run: it flies along the joystick's last input and faces where it moves, so the
/// bullets leave in that direction.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController Inst;

    public GameObject joyStickAdd;
    public GameObject deadSign;
    public int deadSoundID;
    public int fireSoundID;
    public float fireSpeed;
    public float moveSpeed;
    // The ship being flown, the one last made the home character in the shop.
    public int ID;

    private JoyStick joyStick;

    private void Awake()
    {
        Inst = this;
        joyStick = joyStickAdd.GetComponent<JoyStick>();
        ID = DataController.Inst.lastPlayPilotID;
    }
    private void Update()
    {
        if (joyStickAdd.activeSelf == false)
            return;
        Vector3 dir = new Vector3(joyStick.GetHorizontalValue(), joyStick.GetVerticalValue(), 0);
        if (dir.magnitude > 0f)
        {
            transform.up = dir;
            transform.position += dir * moveSpeed * Time.deltaTime;
        }
    }
    public void Restart()
    {
        transform.position = Vector3.zero;
        GetComponent<PlayerCharacter>().Restart();
    }
}
