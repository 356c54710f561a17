/*
 * Drives the main menu through Play's text commands and checks what each click shows, loads, saves
 * or prints. Every test begins with Start, which deletes the save file, writes the given UserData
 * if there is one, and loads scene 0, so no test depends on an earlier one. Shown reads
 * activeInHierarchy, so a hidden parent also hides its children. Run returns the console output of
 * its commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    /// <summary>
    /// Exactly one of these panels is expected to be active at a time.
    /// </summary>
    static readonly string[] panels = { "MainMenu", "SelectLevels", "AudioSettings", "Info", "Store" };

    [Fact]
    public void EachMenuButtonShowsItsPanelAloneAndQuitEnds()
    {
        Start();
        Assert.Equal(new[] { "MainMenu" }, panels.Where(Shown));
        // The last pair returns to MainMenu, which checks that moving back from Store hides the
        // Store panel again.
        foreach (var (button, panel) in new[] { ("OpenLevelsPanel", "SelectLevels"), ("OpenOptionsPanel", "AudioSettings"),
            ("OpenInfoPanel", "Info"), ("OpenShopPanel", "Store"), ("OpenMainMenu", "MainMenu") })
        {
            Run("click MenuButton." + button);
            Assert.Equal(new[] { panel }, panels.Where(Shown));
        }
        Run("click MenuButton.QuitGame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void StartLoadsLevelsAndContinueReplacesStartOncePlayed()
    {
        Start();
        Assert.True(Shown("StartGameMenuButton"));
        Assert.False(Shown("ContinueMenuButton"));
        // Returning to the menu after a level was started replaces the Start button with Continue.
        Run("click MenuButton.StartLevel 3", "click PauseButton.GoToMainMenu");
        Assert.Equal(0, Scene);
        Assert.False(Shown("StartGameMenuButton"));
        Assert.True(Shown("ContinueMenuButton"));
        Run("click MenuButton.LoadLastPlayedLevel");
        // Continue reloads the last started level, here level 3, not the highest won level.
        Assert.Equal(3, Scene);
        Run("click PauseButton.GoToMainMenu", "click MenuButton.StartInfiniteLevel");
        // The infinite level is expected at build index 19.
        Assert.Equal(19, Scene);
    }

    [Fact]
    public void LevelSelectShowsAndUnlocksUpToTheNextLevel()
    {
        // With level 16 won, levels 1 to 17 are open and 17 is the next one to play. Each level
        // from 18 on shows its lock overlay.
        Start(new UserData { HighestWonLevel = 16 });
        Run("click MenuButton.OpenLevelsPanel");
        for (int i = 1; i <= 18; i++)
        {
            Assert.Equal(i <= 17, Shown($"LevelButton ({i})"));
            Assert.Equal(i <= 17, Get($"LevelButton ({i})").GetComponent<Button>().interactable);
            Assert.Equal(i > 17, Get($"LevelButton ({i})/LockedLevelButton ({i})").activeSelf);
        }
    }

    [Fact]
    public void BuyingAndPickingASkinDressesThePlayer()
    {
        // The price of 1500 follows from the numbers: 1600 coins minus the price leaves the 100
        // checked below.
        Start(new UserData { Coins = 1600 });
        Run("click MenuButton.OpenShopPanel", "click PlayerMenuBehaviour.BuySkin Player_Red");
        Assert.True(Shown("Red/Pick"));
        Assert.Equal("100", Text("CoinsText"));
        Run("click PlayerMenuBehaviour.ChangeSkin Player_Red");
        Assert.Equal("Picked", Text("Red/Pick/Text"));
        Assert.Equal("Pick", Text("Blue/Pick/Text"));
        // The default Player_Blue stays first, and each bought skin is added after it in the saved
        // list.
        Assert.Equal(new[] { "Player_Blue", "Player_Red" }, LocalData.Load().BoughtSkins);
        Run("click MenuButton.StartLevel 1");
        // The picked skin comes from the save and is applied to the player's body material in the
        // level.
        Assert.Equal("Player_Red", Get("Player/Body").GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void TooFewCoinsBuyNothing()
    {
        // One coin below the 1500 price is enough to refuse the purchase.
        Start(new UserData { Coins = 1499 });
        Run("click MenuButton.OpenShopPanel", "click PlayerMenuBehaviour.BuySkin Player_Red");
        Assert.False(Shown("Red/Pick"));
        Assert.Equal(1499, LocalData.Load().Coins);
        Assert.Equal(new[] { "Player_Blue" }, LocalData.Load().BoughtSkins);
    }

    [Fact]
    public void AudioTogglesAreSavedAndAppliedAtTheNextStart()
    {
        Start();
        Run("click MenuButton.OpenOptionsPanel", "click AudioSettings.SetMusic");
        Assert.Equal(Color.red, Get("MusicSetting").GetComponent<Image>().color);
        Assert.Equal(Color.green, Get("EffectsSetting").GetComponent<Image>().color);
        // Loading scene 0 rebuilds the menu, so the colours and slider values below come from the
        // saved settings. Music off maps to -80 and effects on map to 1.
        Run("click MenuButton.StartLevel 0");
        Assert.Equal(Color.red, Get("MusicSetting").GetComponent<Image>().color);
        Assert.Equal(Color.green, Get("EffectsSetting").GetComponent<Image>().color);
        Assert.Equal(-80, Get("MusicSlider").GetComponent<Slider>().value);
        Assert.Equal(1, Get("EffectsSlider").GetComponent<Slider>().value);
        // Clicking the same toggle again turns music back on.
        Run("click MenuButton.OpenOptionsPanel", "click AudioSettings.SetMusic", "click AudioSettings.SetEffects");
        Assert.Equal(Color.green, Get("MusicSetting").GetComponent<Image>().color);
        Assert.Equal(Color.red, Get("EffectsSetting").GetComponent<Image>().color);
    }

    [Fact]
    public void LinksOpenTheirUrls()
    {
        Start();
        // Run captures the console, where each link's address is expected to be printed.
        string output = Run("click MenuButton.OpenInfoPanel", "click Links.GoToFB", "click Links.GoToDonate");
        Assert.Contains("https://www.facebook.com/ExampleStudio/", output);
        Assert.Contains("https://www.paypal.com/cgi-bin/webscr", output);
    }

    [Fact]
    public void AdButtonShowsAnAd()
    {
        Start();
        Assert.Contains("Ad shown", Run("click MenuButton.OpenInfoPanel", "click PlayAdButton.PlayAdOnClick"));
    }

    [Fact]
    public void VersionLabelShowsTheBuildVersionAndSettingsStayShown()
    {
        Start();
        Assert.EndsWith(" 1.2.0 beta", Text("MainMenu/Version"));
        Assert.True(Shown("Settings"));
    }
}
