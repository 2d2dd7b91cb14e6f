/*
 * Tests the home screen. The save store starts with defaults, accepts only checked writes and
 * keeps them across a restart on the same save folder. The shop prices ships by ID, refuses a
 * purchase without enough gold and records what is bought online. Settings are saved when their
 * panel closes and set the mute and volume of the sound sources.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
    /// <summary>
    /// Single throws unless exactly one shop button carries the ID.
    /// </summary>
    static ShopItemButton Item(int id) => All<ShopItemButton>().Single(item => item.ID == id);

    [Fact]
    public void SaveStoreSeedsDefaultsKeepsOnlyCheckedWritesAndSurvivesRestart()
    {
        Home();
        DataController data = DataController.Inst;
        Assert.Equal("0", HomeUIController.inst.goldText.text);
        // A fresh save has 0 gold and owns only the Basic ship.
        Assert.Equal(new[] { "Basic" }, All<ShopItemButton>().Where(item => item.isPurchased).Select(item => item.pilotName));

        data.gold = 50;
        data.highestScore = 70;
        data.ColdCheck(60);
        // A write sticks only right after a check with the same value: the unchecked writes and
        // the one after ColdCheck(60) all leave 0.
        data.gold = 50;
        Assert.Equal(0, data.gold);
        Assert.Equal(0, data.highestScore);

        SetGold(50);
        data.ScoldCheck(70);
        data.highestScore = 70;
        // Restart keeps the save folder, so the checked 50 gold and 70 best come back.
        Restart();
        Home();
        Assert.Equal(50, DataController.Inst.gold);
        Assert.Equal(70, DataController.Inst.highestScore);
        Assert.Equal("50", HomeUIController.inst.goldText.text);
    }

    [Fact]
    public void ShopPricesByIdRefusesForWantOfGoldBuysAndTheOwnedShipIsFlown()
    {
        Home();
        Item(14).thisButton.onClick.Invoke();
        Assert.Equal(("Stinggray", "2500"), (ShopSelect.inst.pilotNameText.text, ShopSelect.inst.costText.text));
        Item(3).thisButton.onClick.Invoke();
        Assert.Equal("300", ShopSelect.inst.costText.text);
        ShopSelect.inst.buyButton.onClick.Invoke();
        // With 0 gold the 300-gold ship is refused and the gold is untouched.
        Assert.False(Item(3).isPurchased);
        Assert.Equal(0, DataController.Inst.gold);

        Go();
        // A run that earns 350 gold then pays for ship 3, leaving 350 − 300 = 50.
        Crash(10, 350).homeButton.onClick.Invoke();
        Engine.Run(0.1f);
        Item(3).thisButton.onClick.Invoke();
        ShopSelect.inst.buyButton.onClick.Invoke();
        Assert.True(Item(3).isPurchased);
        Assert.Equal("50", HomeUIController.inst.goldText.text);
        Assert.Equal(new[] { 3 }, OnlineDatabase.Get(User("purchased")));

        Restart();
        Home();
        Assert.Equal(50, DataController.Inst.gold);
        // Picking ship 0 records it as last flown; picking the owned ship 3 shows a cost of 0, and
        // the next run flies ship 3 and fires Arrow Bullet shots.
        Item(0).thisButton.onClick.Invoke();
        Assert.Equal(0, DataController.Inst.lastPlayPilotID);
        Item(3).thisButton.onClick.Invoke();
        Assert.Equal("0", ShopSelect.inst.costText.text);
        HomeUIController.inst.playButton.onClick.Invoke();
        Engine.Run(3.1f);
        Assert.Equal(3, PlayerController.Inst.ID);
        Assert.StartsWith("Arrow Bullet", Fire().gameObject.name);
    }

    [Fact]
    public void SettingsSavedOnCloseComeBackAfterRestartAndMuteWhatTheySay()
    {
        Home();
        Setting setting = Scenes.Settings;
        setting.gameObject.SetActive(true);
        Assert.Equal((1f, true, true, true), (setting.sliderValue, setting.bgmTogle, setting.effectTogle, setting.pushTogle));
        setting.sliderValue = 0.5f;
        setting.bgmTogle = false;
        setting.pushTogle = false;
        // Closing the panel saves the settings, and the background music is muted at once.
        setting.gameObject.SetActive(false);
        Assert.True(SoundController.inst.BGM.mute);

        Restart();
        Home();
        Scenes.Settings.gameObject.SetActive(true);
        Assert.Equal((0.5f, false, true, false), (Scenes.Settings.sliderValue, Scenes.Settings.bgmTogle, Scenes.Settings.effectTogle, Scenes.Settings.pushTogle));
        Assert.True(SoundController.inst.BGM.mute);
        Assert.False(SoundController.inst.Effect.mute);
        // Effects keep sounding, at the slider's 0.5 volume.
        Assert.Equal(0.5f, SoundController.inst.Effect.volume);
    }
}
