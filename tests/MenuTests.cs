/*
 * Drives the start menu, options screen, escape window, credits, save file, music objects and idle
 * scenery, each on a freshly booted game from the Play base with its own data folder. Every step
 * is a typed command passed to Run. Run fails the test if any output line starts with "error".
 * Time moves only through "wait" commands, so each asserted timing is a threshold between two
 * waits. The test then reads the active scene, PlayerPrefs, Engine output and named objects.
 * Because the engine state is static and shared, parallel test execution is disabled for the
 * assembly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Read on every use, because Run commands switch scenes between assertions.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void MainMenuButtonsLoadTheirScenesOpenTheWebsitesAndQuit()
    {
        // The website buttons leave the scene as it is and only write "open:" lines to
        // Engine.output, so they are checked by substring.
        Run("StartMenuScript.StartWebsite", "StartMenuScript.StartOtherGames");
        Assert.Contains("open: http://studio.example", Engine.output);
        Assert.Contains("open: https://games.studio.example/", Engine.output);
        Run("StartMenuScript.StartOptions");
        Assert.Equal("Options", Scene);
        // Options stores the scene it was opened from, and ReturnButton uses that value to go
        // back.
        Assert.Equal("start", PlayerPrefs.GetString("lastLoadedScene"));
        Run("SettingsScript.ReturnButton", "StartMenuScript.StartStoryMode");
        Assert.Equal("game", Scene);
        // ESC.Exit returns to the start scene so that the next start menu button can be pressed.
        Run("ESC.Exit", "StartMenuScript.StartEndlessMode");
        Assert.Equal("endless", Scene);
        Assert.NotNull(Get<Click>());
        Run("ESC.Exit", "StartMenuScript.StartCredits");
        Assert.Equal("credits", Scene);
        Run("CreditsText.BackToMainMenu");
        // The flag is set here so the test can show that Quit clears it as well as setting
        // Engine.quit.
        PlayerPrefs.SetInt("reset", 1);
        Run("StartMenuScript.Quit");
        Assert.Equal(0, PlayerPrefs.GetInt("reset"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MenuShowsOnlyTheEndingsReached()
    {
        Assert.False(Obj("rainbowObj").activeSelf);
        Assert.False(Obj("hatObj").activeSelf);
        PlayerPrefs.SetInt("RainbowEnd", 1);
        // Booting again rebuilds the menu, so the PlayerPrefs just set take effect.
        Program.Boot(dataPath);
        Assert.True(Obj("rainbowObj").activeSelf);
        Assert.False(Obj("hatObj").activeSelf);
        PlayerPrefs.SetInt("HatEnd", 1);
        // Only the value 1 counts as reached, so a RainbowEnd of 2 hides rainbowObj again.
        PlayerPrefs.SetInt("RainbowEnd", 2);
        Program.Boot(dataPath);
        Assert.False(Obj("rainbowObj").activeSelf);
        Assert.True(Obj("hatObj").activeSelf);
    }

    [Fact]
    public void OptionsSetResolutionVolumesFullscreenAndMuteAndReturn()
    {
        Run("StartMenuScript.StartOptions");
        // At the default resolution the fullscreen toggle starts on and button1 carries the orange
        // highlight.
        Assert.True(Obj("toggle").GetComponent<Toggle>().isOn);
        Assert.Equal("orange", Sprite("button1"));
        // 1600x900 turns fullscreen off, moves the highlight to button2 and turns button1 white.
        Run("SettingsScript.res1600x900");
        Assert.Equal((1600, 900, false), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal("orange", Sprite("button2"));
        Assert.Equal("white", Sprite("button1"));
        Assert.False(Obj("toggle").GetComponent<Toggle>().isOn);
        Run("SettingsScript.res1280x720");
        Assert.Equal("orange", Sprite("button3"));
        Run("SettingsScript.res1920x1080", "SettingsScript.SetFullscreen true");
        Assert.Equal("orange", Sprite("button1"));
        Assert.True(Screen.fullScreen);

        SettingsScript settings = Get<SettingsScript>();
        // The slider holds -5 so the later unmute can be checked to give the SFX mixer that value
        // back.
        Obj("sfxSlider").GetComponent<Slider>().value = -5;
        Run("SettingsScript.SetVolumeMusic -20", "SettingsScript.SetVolumeSFX -5");
        Assert.True(settings.musicMixer.GetFloat("MusicVolume", out float music) && music == -20);
        Assert.True(settings.sfxMixer.GetFloat("SFXVolume", out float sfx) && sfx == -5);
        // A false argument mutes: the mixer drops to -80 and both sliders are disabled, while true
        // restores them.
        Run("SettingsScript.MuteMusic false", "SettingsScript.MuteSFX false");
        settings.musicMixer.GetFloat("MusicVolume", out music);
        Assert.Equal(-80, music);
        Assert.False(Obj("musicSlider").GetComponent<Slider>().interactable);
        Assert.False(Obj("sfxSlider").GetComponent<Slider>().interactable);
        Run("SettingsScript.MuteMusic true", "SettingsScript.MuteSFX true");
        settings.sfxMixer.GetFloat("SFXVolume", out sfx);
        Assert.Equal(-5, sfx);
        Assert.True(Obj("musicSlider").GetComponent<Slider>().interactable);

        Run("SettingsScript.ReturnButton");
        Assert.Equal("start", Scene);
    }

    [Fact]
    public void OptionsOpenBesideTheGameAndReturnToStartAfterAReset()
    {
        Story(5);
        Run("GameMenuScript.StartOptions");
        Assert.Equal("game", PlayerPrefs.GetString("lastLoadedScene"));
        Assert.NotNull(Get<SettingsScript>());
        Assert.NotNull(Get<Click>());
        Assert.Equal("game", Scene);
        Run("SettingsScript.ReturnButton");
        Assert.Equal("game", Scene);
        // After returning, no object in the engine still carries a SettingsScript.
        Assert.Null(Engine.objects.Select(o => o.GetComponent<SettingsScript>()).FirstOrDefault(s => s != null));
        Assert.Equal(5, Get<Click>().gold);

        Run("GameMenuScript.StartOptions");
        // The static reset flag sends ReturnButton to the start scene instead of the game, and is
        // cleared on the way.
        SettingsScript.reset = true;
        Run("SettingsScript.ReturnButton");
        Assert.Equal("start", Scene);
        Assert.False(SettingsScript.reset);
    }

    [Fact]
    public void EscapeOpensAndClosesTheMenuAndExitLoadsStart()
    {
        Story();
        // The window is hidden first, so the first Escape is known to open it.
        Obj("escWindow").SetActive(false);
        Run("key Escape");
        Assert.True(Obj("escWindow").activeSelf);
        Run("key Escape");
        Assert.False(Obj("escWindow").activeSelf);
        // Continue closes the window just opened by Escape and also clears ESConoff.isActive.
        Run("key Escape", "ESC.Continue");
        Assert.False(Obj("escWindow").activeSelf);
        Assert.False(Get<ESConoff>().isActive);
        Run("ESC.Exit");
        Assert.Equal("start", Scene);
    }

    [Fact]
    public void CreditsTypeThemselvesOutAndGoBackToStart()
    {
        // After 0.7 seconds only 7 to 11 characters are present, which shows the text is typed out
        // over time.
        Run("StartMenuScript.StartCredits", "wait 0.7");
        Assert.StartsWith(Text("textBox"), "Flufftopia\n\nIdea");
        Assert.InRange(Text("textBox").Length, 7, 11);
        // After 60 seconds the whole text is present and the scroll view sits at the bottom (0).
        Run("wait 60");
        Assert.EndsWith("protagonist@dalroza.example\n", Text("textBox"));
        Assert.Equal(0, Obj("scrollView").GetComponent<ScrollRect>().verticalNormalizedPosition);
        Run("ScrollviewScript.Website");
        Assert.Contains("open: http://studio.example", Engine.output);
        Run("CreditsText.BackToMainMenu");
        Assert.Equal("start", Scene);
    }

    [Fact]
    public void SaveWritesLoadReadsBackAMalformedFileKeepsValuesAndDeleteResets()
    {
        GameController save = Get<GameController>();
        string file = Path.Combine(dataPath, "playerInfo.dat");
        save.goldS = 1234;
        save.event3playedS = true;
        save.workersCountItem2S = 7;
        save.unlockU3S = true;
        save.costS = 12;
        Run("GameController.Save");
        Assert.True(File.Exists(file));
        save.goldS = 0;
        save.event3playedS = false;
        save.workersCountItem2S = 0;
        save.unlockU3S = false;
        Run("GameController.Load");
        // The saved fields are floats, which is why the expected tuple uses 1234f and 7f.
        Assert.Equal((1234f, true, 7f, true), (save.goldS, save.event3playedS, save.workersCountItem2S, save.unlockU3S));

        // A malformed file must not throw, because Run would fail on an error line, and Load
        // leaves the current values unchanged.
        File.WriteAllText(file, "{ not json");
        save.goldS = 99;
        Run("GameController.Load");
        Assert.Equal(99, save.goldS);

        PlayerPrefs.SetInt("reset", 1);
        // Delete removes the file and restores the defaults: gold per click 1, every other field 0
        // or false. It also clears the reset flag.
        Run("GameController.Delete");
        Assert.False(File.Exists(file));
        Assert.Equal((0f, 1f, false, false, 0f), (save.goldS, save.goldperclickS, save.event3playedS, save.unlockU3S, save.costS));
        Assert.Equal(0, PlayerPrefs.GetInt("reset"));
    }

    /// <summary>
    /// Unlike Get, this also works when no object has the component, returning 0.
    /// </summary>
    static int Count<T>()
    {
        return Engine.objects.Count(o => o.GetComponent<T>() != null);
    }

    [Fact]
    public void MenuMusicAndGameMusicPlayOnceEachWhereTheyBelong()
    {
        // The short waits let the music objects run a frame before they are counted.
        Run("StartMenuScript.StartOptions", "wait 0.04");
        Assert.Equal(1, Count<MainMenuMusic>());
        Run("SettingsScript.ReturnButton", "wait 0.04");
        Assert.Equal(1, Count<MainMenuMusic>());
        Run("StartMenuScript.StartStoryMode", "wait 0.04");
        // Story mode leaves no menu music and exactly one game music, and the credits scene at the
        // end has neither.
        Assert.Equal(0, Count<MainMenuMusic>());
        Assert.Equal(1, Count<GameMusicScript>());
        Run("GameMenuScript.StartOptions", "SettingsScript.ReturnButton", "wait 0.04");
        Assert.Equal(1, Count<GameMusicScript>());
        Run("ESC.Exit", "wait 0.04");
        Assert.Equal(0, Count<GameMusicScript>());
        Assert.Equal(1, Count<MainMenuMusic>());
        Run("StartMenuScript.StartStoryMode", "ESC.Exit", "StartMenuScript.StartCredits", "wait 0.04");
        Assert.Equal(0, Count<GameMusicScript>() + Count<MainMenuMusic>());
    }

    [Fact]
    public void SceneryMovesOnItsOwnAndAnswersClicks()
    {
        Story();
        Run("wait 0.02");
        Assert.NotEmpty(Text("randomDisplay"));
        // The display is emptied by hand. It stays empty at 29.9 seconds and is refilled by 30
        // seconds.
        Obj("randomDisplay").GetComponent<Text>().text = "";
        Run("wait 29.9");
        Assert.Empty(Text("randomDisplay"));
        Run("wait 0.1");
        Assert.NotEmpty(Text("randomDisplay"));
        // Three samples 0.3 seconds apart must be consecutive frames of the brunnen1 to brunnen3
        // cycle, starting at any frame.
        string[] fountain = { Sprite("Brunnen"), null, null };
        Run("wait 0.3");
        fountain[1] = Sprite("Brunnen");
        Run("wait 0.3");
        fountain[2] = Sprite("Brunnen");
        Assert.Contains(string.Join(" ", fountain), new[] { "brunnen1 brunnen2 brunnen3", "brunnen2 brunnen3 brunnen1", "brunnen3 brunnen1 brunnen2" });
        Assert.StartsWith("worker", Sprite("RandomWokrerSprite"));

        Obj("sun3").SetActive(false);
        // Four clicks leave sun3 hidden, the fifth shows it, and it hides again within 0.5
        // seconds.
        Repeat("SunScript.SunOnClick", 4);
        Assert.False(Obj("sun3").activeSelf);
        Run("SunScript.SunOnClick");
        Assert.True(Obj("sun3").activeSelf);
        Run("wait 0.5");
        Assert.False(Obj("sun3").activeSelf);

        Obj("fw4").SetActive(false);
        // Half a second after the fireworks start fw4 is shown and fw1 is not, and a second later
        // the whole object is off.
        Run("activate fireworks", "wait 0.5");
        Assert.True(Obj("fw4").activeSelf);
        Assert.False(Obj("fw1").activeSelf);
        Run("wait 1");
        Assert.False(Obj("fireworks").activeSelf);
        Assert.False(Obj("fw6").activeSelf);

        Obj("shopWindow").SetActive(false);
        Run("wait 0.02");
        // The button sprite follows the window: shop1 while it is closed, shop2 once OpenWindow
        // shows it.
        Assert.Equal("shop1", Sprite("shopButton"));
        Run("Shopbuttonscript.OpenWindow");
        Assert.True(Obj("shopWindow").activeSelf);
        Assert.Equal("shop2", Sprite("shopButton"));

        Obj("panel").SetActive(false);
        // A click on the parent shows the panel, and a click outside it hides the panel again.
        Run("PanelShowHide.HideIfClicked parent");
        Assert.True(Obj("panel").activeSelf);
        Run("PanelShowHide.HideIfClickedOutside panel");
        Assert.False(Obj("panel").activeSelf);
    }
}
