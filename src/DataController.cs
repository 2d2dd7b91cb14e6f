/*
 * Keeps the game's persistent values in ES2 storage and three ranking scores in PlayerPrefs,
 * exposed through a lazily created singleton that persists across scene loads. Awake seeds every
 * key with defaults on the first run, and Start then loads the two purchase lists back into
 * memory. Most properties read or write storage on every access, with no caching. Gold and the
 * highest score are written only when the value equals the sum of two stored parts, so ColdCheck
 * or ScoldCheck must be called with that same value just before setting them.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class DataController : MonoBehaviour
{
    private static DataController inst;

    private ShopItemButton[] shopItemButtons;

    /// <summary>
    /// Ids of purchased pilots. Start replaces this list with the stored one, and
    /// SaveDatabasePurchasedPilot appends to it without checking for duplicates.
    /// </summary>
    public List<int> purchasedSave = new List<int>();
    public List<int> purchasedIAP = new List<int>();

    /// <summary>
    /// On first access this finds an existing instance or creates a GameObject holding a new one,
    /// then marks it to persist across scene loads. Later calls return the cached reference.
    /// </summary>
    public static DataController Inst
    {
        get
        {
            if(inst == null)
            {
                inst = FindObjectOfType<DataController>();
                if(inst != null)
                    DontDestroyOnLoad(inst);
                if(inst == null)
                {
                    GameObject container = new GameObject("DataController");
                    inst = container.AddComponent<DataController>();
                    DontDestroyOnLoad(inst);
                }
            }
            return inst;
        }
    }

    private void Awake()
    {         
        // Seeding runs before Start, so on a first run both list keys exist by the time Start
        // loads them.
        DefaultSave();
    }
    private void Start()
    {
        purchasedSave = ES2.LoadList<int>("DatabasePurchased");
        purchasedIAP = ES2.LoadList<int>("DatabaseIAP");
    }
    public void ItemSet()
    {
        shopItemButtons = FindObjectsOfType<ShopItemButton>();
    }
    public void DefaultSave()
    {
        // The Gold key stands for the whole set. If it exists, nothing below is written, so a key
        // added to this block is never written for a player who already has Gold.
        if (ES2.Exists("Gold") == false)
        {
            ES2.Save(purchasedSave, "DatabasePurchased");
            ES2.Save(purchasedIAP, "DatabaseIAP");
            ES2.Save(0, "Gold");
            ES2.Save(0, "ColdDad");
            ES2.Save(0, "ColdMom");
            ES2.Save(0, "ScoldDad");
            ES2.Save(0, "ScoldMom");
            ES2.Save(0, "HighestScore");
            ES2.Save(0, "CharacterID");
            ES2.Save(1f, "SetSlide");
            ES2.Save(true, "BGMTogle");
            ES2.Save(true, "EffectTogle");
            ES2.Save(true, "PushTogle");
            // Purchase flags are keyed by pilot name plus "_isPurchased". LoadPilotButton and
            // SavePilotButton build the same key, so these names must match
            // ShopItemButton.pilotName exactly, including spaces and case. Only Basic starts
            // owned.
            ES2.Save(true, "Basic" + "_isPurchased");
            ES2.Save(false, "Block" + "_isPurchased");
            ES2.Save(false, "Color Pixel" + "_isPurchased");
            ES2.Save(false, "Arrow" + "_isPurchased");
            ES2.Save(false, "Speeder" + "_isPurchased");
            ES2.Save(false, "Racer" + "_isPurchased");
            ES2.Save(false, "Upsider" + "_isPurchased");
            ES2.Save(false, "Space Ship" + "_isPurchased");
            ES2.Save(false, "Fire" + "_isPurchased");
            ES2.Save(false, "Whats Up" + "_isPurchased");
            ES2.Save(false, "Drone" + "_isPurchased");
            ES2.Save(false, "Fake" + "_isPurchased");
            ES2.Save(false, "F 12" + "_isPurchased");
            ES2.Save(false, "Ray" + "_isPurchased");
            ES2.Save(false, "Stinggray" + "_isPurchased");
            ES2.Save(false, "Alien" + "_isPurchased");
            ES2.Save(false, "Pharaoh" + "_isPurchased");
            ES2.Save(false, "Man" + "_isPurchased");
            ES2.Save(false, "Poopoo" + "_isPurchased");
            ES2.Save(false, "Spoon" + "_isPurchased");
            ES2.Save(false, "Hot Girl" + "_isPurchased");
            ES2.Save(false, "Eye Contact" + "_isPurchased");
            ES2.Save(false, "Devil Eye" + "_isPurchased");
            ES2.Save(false, "X ray" + "_isPurchased");
            ES2.Save(false, "Special force" + "_isPurchased");
            ES2.Save(false, "bloody" + "_isPurchased");
            ES2.Save(false, "nuclear" + "_isPurchased");
            ES2.Save(false, "fredeter" + "_isPurchased");
            ES2.Save(false, "jason" + "_isPurchased");
            ES2.Save(false, "darksider" + "_isPurchased");
            ES2.Save(false, "firework" + "_isPurchased");
            ES2.Save(false, "silence" + "_isPurchased");
            ES2.Save(false, "holly judge" + "_isPurchased");
            ES2.Save(false, "bigbuger" + "_isPurchased");
            ES2.Save(false, "magma" + "_isPurchased");
            ES2.Save(false, "secret" + "_isPurchased");
        }
    }

    public int scoldMom
    {
        get { return ES2.Load<int>("ScoldMom"); }
        set { ES2.Save(value, "ScoldMom"); }
    }
    public int scoldDad
    {
        get { return ES2.Load<int>("ScoldDad"); }
        set { ES2.Save(value, "ScoldDad"); }
    }
    /// <summary>
    /// Splits Col into a random part and its remainder and stores both, so that scoldDad + scoldMom
    /// equals Col. Example: Col 250 with a roll of -400 stores -400 and 650.
    /// </summary>
    public void ScoldCheck(int Col)
    {
        scoldDad = UnityEngine.Random.Range(-1000, 1000);
        scoldMom = Col - scoldDad;
    }
    public int highestScore
    {
        get { return ES2.Load<int>("HighestScore"); }
        set
        {
            // The write is skipped unless ScoldCheck was just called with this same value.
            // Otherwise the stored score stays as it was, and no error is raised.
            if ((scoldMom + scoldDad) == value)
            {
                ES2.Save(value, "HighestScore");
            }
        }
    }
    public int coldMom
    {
        get { return ES2.Load<int>("ColdMom"); }
        set { ES2.Save(value, "ColdMom"); }
    }
    public int coldDad
    {
        get { return ES2.Load<int>("ColdDad"); }
        set { ES2.Save(value, "ColdDad"); }
    }
    /// <summary>
    /// Same split as ScoldCheck over the wider integer range -10000 to 9999, so that the gold
    /// setter accepts the value that follows.
    /// </summary>
    public void ColdCheck(int Col)
    {
        coldDad = UnityEngine.Random.Range(-10000, 10000);
        coldMom = Col - coldDad;
    }
    public int gold
    {
        get { return ES2.Load<int>("Gold"); }
        set
        {
            // A compound update such as gold += n reads the stored gold, adds n, then checks that
            // sum. ColdCheck must therefore receive gold + n first, as DeadSign does.
            if ((coldDad + coldMom) == value)
            {
                ES2.Save(value, "Gold");
            }
        }
    }
    public int lastPlayPilotID
    {
        get { return ES2.Load<int>("CharacterID"); }
        set { ES2.Save(value, "CharacterID"); }
    }

    /// <summary>
    /// Reads the flag under the same pilotName key that DefaultSave seeded.
    /// </summary>
    public void LoadPilotButton(ShopItemButton shopItemButton)
    {
        string pilotName = shopItemButton.pilotName;
        shopItemButton.isPurchased = ES2.Load<bool>(pilotName + "_isPurchased");
    }
    public void SavePilotButton(ShopItemButton shopItemButton)
    {
        string pilotName = shopItemButton.pilotName;
        ES2.Save(shopItemButton.isPurchased, pilotName + "_isPurchased");
    }
    /// <summary>
    /// Appends without checking for an existing id and rewrites the whole stored list each time.
    /// </summary>
    public void SaveDatabasePurchasedPilot(int id)
    {
        purchasedSave.Add(id);
        ES2.Save(purchasedSave, "DatabasePurchased");
    }
    public void SaveDatabasePurchasedIAP(int numb)
    {
        purchasedIAP.Add(numb);
        ES2.Save(purchasedIAP, "DatabaseIAP");
    }

    public void LoadSetting(Setting set)
    {
        set.sliderValue = ES2.Load<float>("SetSlide");
        set.bgmTogle = ES2.Load<bool>("BGMTogle");
        set.effectTogle = ES2.Load<bool>("EffectTogle");
        set.pushTogle = ES2.Load<bool>("PushTogle");
    }
    public void SaveSetting(Setting set)
    {
        ES2.Save(set.sliderValue, "SetSlide");
        ES2.Save(set.bgmTogle, "BGMTogle");
        ES2.Save(set.effectTogle, "EffectTogle");
        ES2.Save(set.pushTogle, "PushTogle");
    }

    /// <summary>
    /// Missing keys read as 0. The three ranking scores live in PlayerPrefs, apart from the ES2
    /// data.
    /// </summary>
    public int firstScore
    {
        get
        {
            if (PlayerPrefs.HasKey("FirstScore") == false)
                return 0;
            else
                return PlayerPrefs.GetInt("FirstScore");
        }
        set
        {
            PlayerPrefs.SetInt("FirstScore", value);
        }
    }
    public int secondScore
    {
        get
        {
            if (PlayerPrefs.HasKey("SecondScore") == false)
                return 0;
            else
                return PlayerPrefs.GetInt("SecondScore");
        }
        set
        {
            PlayerPrefs.SetInt("SecondScore", value);
        }
    }
    public int thirdScore
    {
        get
        {
            if (PlayerPrefs.HasKey("ThirdScore") == false)
                return 0;
            else
                return PlayerPrefs.GetInt("ThirdScore");
        }
        set
        {
            PlayerPrefs.SetInt("ThirdScore", value);
        }
    }
}
