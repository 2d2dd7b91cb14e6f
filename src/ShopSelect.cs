using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's selection: the selected ship's name and cost beside the buy button, and the home
/// character, which is the ship flown in the next run.
/// </summary>
public class ShopSelect : MonoBehaviour
{
    public static ShopSelect inst;

    public string pilotName;
    public int cost;
    public Text pilotNameText;
    public Text costText;
    public Button buyButton;

    private void Awake()
    {
        inst = this;
    }
    public void SelectDefault()
    {
        foreach (ShopItemButton item in FindObjectsOfType<ShopItemButton>())
            item.ButtonUpdateUI();
    }
    public void HomeCharacterChange(int ID)
    {
        DataController.Inst.lastPlayPilotID = ID;
    }
    public void UpdateBuyButton(ShopItemButton item)
    {
        pilotNameText.text = pilotName;
        costText.text = string.Format("{0}", cost);
        buyButton.onClick.RemoveAllListeners();
        buyButton.onClick.AddListener(item.Purchase);
    }
}
