/*
 * Floating on-screen joystick. A press that lands on a 3D collider places the pad there and starts
 * firing. Dragging sets a clamped input vector that moves the knob, and release or disabling hides
 * the pad and stops firing. Other code reads the vector through the two getters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class JoyStick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    public Image bgImg;
    public Image joystickImg;
    private Vector3 inputVector;

    private void OnDisable()
    {
        bgImg.gameObject.SetActive(false);
        joystickImg.gameObject.SetActive(false);
        if (GameController.Inst.fire != null)
        {
            GameController.Inst.StopFire();
        }
    }
    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 pos;
        // pos is relative to the pad's pivot, and dividing by the pad size turns it into a
        // fraction of the pad, clamped to length 1. Example: a 300-wide pad touched 150 right of a
        // centred pivot gives x 0.5 and a knob offset of 0.5 * 100 = 50.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImg.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {
            pos.x = (pos.x / bgImg.rectTransform.sizeDelta.x);
            pos.y = (pos.y / bgImg.rectTransform.sizeDelta.y);

            inputVector = new Vector3(pos.x, pos.y, 0);
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;

            joystickImg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgImg.rectTransform.sizeDelta.x / 3), inputVector.y * (bgImg.rectTransform.sizeDelta.y / 3));
        }
    }
    public virtual void OnPointerDown(PointerEventData ped)
    {
        Vector3 mousePos = Input.mousePosition;
        Vector3 nearPos = new Vector3(mousePos.x, mousePos.y, Camera.main.nearClipPlane);
        Vector3 farPos = new Vector3(mousePos.x, mousePos.y, Camera.main.farClipPlane);
        Vector3 nearWorldPos = Camera.main.ScreenToWorldPoint(nearPos);
        Vector3 farWorldPos = Camera.main.ScreenToWorldPoint(farPos);
        Ray ray = new Ray(nearWorldPos, farWorldPos - nearWorldPos);
        RaycastHit hit;

        // Nothing happens unless the ray hits a 3D collider. A second press while the pad is shown
        // is ignored.
        if(Physics.Raycast(ray, out hit))
        {
            if (bgImg.gameObject.activeInHierarchy == false)
            {
                bgImg.transform.position = hit.point;
                bgImg.gameObject.SetActive(true);
                joystickImg.gameObject.SetActive(true);
                // Sets the input at once, so movement starts on the press rather than on the first
                // drag.
                OnDrag(ped);
                GameController.Inst.StartFire();
            }
        }
    }
    public virtual void OnPointerUp(PointerEventData ped)
    {
        bgImg.gameObject.SetActive(false);
        joystickImg.gameObject.SetActive(false);
        joystickImg.rectTransform.anchoredPosition = Vector3.zero;
        // As in OnDisable, StopFire runs only once a touch has started fire.
        if (GameController.Inst.fire != null) GameController.Inst.StopFire();
    }
    /// <summary>
    /// inputVector is left unchanged on release, so both getters return the last drag values until
    /// the next drag.
    /// </summary>
    public float GetHorizontalValue()
    {
        return inputVector.x;
    }
    public float GetVerticalValue()
    {
        return inputVector.y;
    }
}
