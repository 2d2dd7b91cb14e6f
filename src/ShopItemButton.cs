/*
 * Shop button for one pilot. On Start it loads its saved state through DataController, sets a
 * price tier from ID and tints its images white when owned or black when locked. Purchase spends
 * gold, saves through DataController and FireBase, selects the pilot and plays a one-second
 * particle burst. SelectItem passes the name and cost to ShopSelect for its buy button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class ShopItemButton : MonoBehaviour
{
    public string pilotName;

    public ParticleSystem particle;

    public int ID;

    public int currentCost;

    public bool isPurchased;

    public Image image, characterImage;

    public Button thisButton;

    private void Awake()
    {

        thisButton = GetComponent<Button>();
    }
    public void Start()
    {
        DataController.Inst.LoadPilotButton(this);
        
        // Price tiers by ID: up to 5 costs 300, 6 to 11 costs 1000, 12 to 17 costs 2500, 18 to 23
        // costs 5000, and above 23 costs 10000. For example, ID 14 costs 2500.
        if(ID <= 5) { currentCost = 300; }

        else if (ID <= 11) { currentCost = 1000; }

        else if (ID <= 17) { currentCost = 2500; }

        else if (ID <= 23) { currentCost = 5000; }

        else if (ID > 23) { currentCost = 10000; }


        ButtonUpdateUI();
    }

    public void Purchase()
    {
        if (!isPurchased && DataController.Inst.gold >= currentCost)
        {
            DataController.Inst.SaveDatabasePurchasedPilot(ID);

            // ColdCheck gets the balance after the purchase, before gold itself is reduced.
            int currentGold = DataController.Inst.gold - currentCost;

            DataController.Inst.ColdCheck(currentGold);

            DataController.Inst.gold -= currentCost;

            isPurchased = true;
        

            DataController.Inst.SavePilotButton(this);
            FireBase.inst.SaveUserData();

            image.color = new Color(255f, 255f, 255f, 0f);

            characterImage.color = new Color(255f, 255f, 255f, 0f);


            ShopSelect.inst.HomeCharacterChange(ID);

            ButtonUpdateUI();

            SelectItem();

            HomeUIController.inst.UpdateGold();

            SoundController.inst.EffectSound(1);

            particle.transform.position = this.gameObject.transform.position; 
            ParticleOn();
            // Invoke finds ParticleOff by its name as a string, so renaming that method silently
            // stops the particle from turning off after one second.
            Invoke("ParticleOff", 1f);
        }
    }

    void ParticleOn()
    {
        particle.gameObject.SetActive(true);
    }

    void ParticleOff()
    {
        particle.gameObject.SetActive(false);
    }

    public void SelectItem()
    {
        ShopSelect.inst.SelectDefault();
                
        ShopSelect.inst.pilotName = pilotName;

        // An unowned pilot reports its price. An owned one reports zero and also becomes the home
        // character.
        if (!isPurchased)
        {
            ShopSelect.inst.cost = currentCost;

            image.color = new Color(255f, 185f, 0f, 255f);
        }
        else
        {
            ShopSelect.inst.cost = 0;

            image.color = new Color(255f, 185f, 0f, 255f);

            ShopSelect.inst.HomeCharacterChange(ID);
        }

        ShopSelect.inst.UpdateBuyButton(this);

        SoundController.inst.EffectSound(0);
    }

    public void ButtonUpdateUI()
    {
        if (isPurchased)
        {
            image.color = new Color(255f, 255f, 255f, 255f);
            characterImage.color = new Color(255f, 255f, 255f, 255f);
        }
        else
        {
            image.color = new Color(0f, 0f, 0f, 255f);
            characterImage.color = new Color(0f, 0f, 0f, 255f);
        }
    }

}
