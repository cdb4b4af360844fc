/*
 * Plays the story's late scenes: the switch panel, the failing game UI, the mainframe screens with
 * their puzzle, the silver fluff bonus and the German host's talk. Each test starts from Story()
 * and passes Run steps such as "activate Switches", "wait 5", "key Y", or a method with an
 * argument like "Switches.Input 3712". Timed checks sit just before and just after a change is
 * due, as with 1.9 s and then 0.1 s for the loading bar.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndingTests : Play
{
    [Fact]
    public void SwitchPanelWantsSafetyOffTheRightCodeAndEmergencyThenThePassword()
    {
        Story();
        Run("activate Switches");
        // Activating the panel hides the first event at once; the host's instruction follows five
        // seconds later.
        Assert.False(Obj("event1").activeSelf);
        Run("wait 5");
        Assert.Equal("Disable the safety, turn the Systemcode to 3712 and enable the emergency.", Text("hostText"));
        Run("Switches.Trigger1", "Switches.Trigger2");
        // Presses MoreFluff until 3712 is shown, checking at each step that the password field
        // stays hidden until then.
        while (Text("fluffText") != "3712")
        {
            Assert.False(Obj("inputObj").activeSelf);
            Run("Switches.MoreFluff");
        }
        Assert.True(Obj("inputObj").activeSelf);
        Assert.StartsWith("Thanks! The only thing left to do for you is to fill in the password", Text("hostText"));
        // 3712 is refused as the password and the timer keeps running; 22ee stops it, and the
        // loading bar shows two seconds later.
        Run("Switches.Input 3712");
        Assert.True(Obj("timer").activeSelf);
        Run("Switches.Input 22ee");
        Assert.False(Obj("timer").activeSelf);
        Run("wait 1.9");
        Assert.False(Obj("loadingBar").activeSelf);
        Run("wait 0.1");
        Assert.True(Obj("loadingBar").activeSelf);
    }

    [Fact]
    public void EachSwitchFlipsItsStateAndSprite()
    {
        Story();
        Run("activate Switches");
        Switches switches = Get<Switches>();
        (string method, string button, Func<bool> state)[] flips =
        {
            ("ChangeSurveillance", "butSurveillance", () => switches.surveillance),
            ("ChangeAccess", "butAccess", () => switches.access),
            ("ChangeSystemCheck", "butSystemcheck", () => switches.systemcheck),
            ("ChangeLights", "butLights", () => switches.lights),
            ("Trigger2", "butTrigger2", () => switches.trigger2),
            ("Ausnahmen", "butAusnahmen", () => switches.ausnahmen)
        };
        // Each switch must flip and then flip back. butOn marks a true state, so a switch that
        // starts true shows butOff after one press.
        foreach ((string method, string button, Func<bool> state) in flips)
        {
            bool before = state();
            Run("Switches." + method);
            Assert.Equal(!before, state());
            Assert.Equal(before ? "butOff" : "butOn", Sprite(button));
            Run("Switches." + method);
            Assert.Equal(before, state());
            Assert.Equal(before ? "butOn" : "butOff", Sprite(button));
        }
        // Trigger1 turns true yet shows butOff.
        Run("Switches.Trigger1");
        Assert.True(switches.trigger1);
        Assert.Equal("butOff", Sprite("butTrigger1"));

        // The background starts at 1 and cycles 1 → 2 → 3 → 1, so two presses give bg3 and a third
        // gives bg1.
        Run("Switches.ChangeBackground", "Switches.ChangeBackground");
        Assert.Equal("bg3", Sprite("backgroundObj"));
        Run("Switches.ChangeBackground");
        Assert.Equal(1f, switches.background);
        Assert.Equal("bg1", Sprite("backgroundObj"));

        // Over 40 presses, trigger3 holds exactly while 3712 is shown and trigger4 exactly while
        // 3346 is.
        for (int i = 0; i < 40; i++)
        {
            Run("Switches.MoreFluff");
            Assert.Equal(Text("fluffText") == "3712", switches.trigger3);
            Assert.Equal(Text("fluffText") == "3346", switches.trigger4);
        }
        Run("Switches.RandomNumber");
        // The random code lies between 1000 and 9998 and is shown as text.
        Assert.InRange(switches.fluffyness, 1000, 9998);
        Assert.Equal(switches.fluffyness.ToString(), Text("randomNumber"));
    }

    [Fact]
    public void GameUiBreaksDownAndTheMusicChanges()
    {
        Story();
        Assert.False(Obj("changedMusic").activeSelf);
        GameMusicScript music = Get<GameMusicScript>();
        // The breakdown hides the game's panels at once and destroys the music script, which the
        // engine's == then reports as null.
        Run("activate EndUIChange");
        foreach (string name in new[] { "buildings", "click", "shop", "escObj", "sun", "silverFluff", "event1" })
            Assert.False(Obj(name).activeSelf);
        Assert.True(music == null);
        Assert.True(Obj("changedMusic").activeSelf);
        // The noise shows at 0.6 s and is gone by 5.6 s, when the black screen, countdown and
        // first document are up.
        Run("wait 0.6");
        Assert.True(Obj("rauschObj").activeSelf);
        Assert.True(Obj("messageObj").GetComponent<Outline>().enabled);
        Run("wait 5");
        Assert.False(Obj("rauschObj").activeSelf);
        Assert.True(Obj("black").activeSelf);
        Assert.True(Obj("countdown").activeSelf);
        Assert.True(Obj("doc1").activeSelf);
        Assert.True(Get<EndUIChange>().uiChanged);
    }

    [Fact]
    public void MainframeOpensHappysPuzzleWithHisPasswordAndItsSquaresBringMessageThree()
    {
        Story();
        SystemUI system = Get<SystemUI>();
        // Navigation shows after 2 s, and the content half a second later.
        Run("activate SystemUI", "wait 2");
        Assert.True(Obj("navigation").activeSelf);
        Assert.False(Obj("content").activeSelf);
        Run("wait 0.5");
        Assert.True(Obj("content").activeSelf);

        // Messages asks for a password until message reception is switched on.
        Run("SystemUI.Messages");
        Assert.True(Obj("messagePasswordPanel").activeSelf);
        Assert.False(Obj("conMsg").activeSelf);
        Run("SystemUI.Nachrichtenempfang", "SystemUI.Messages");
        Assert.Equal("On", Text("msgAccessTxt"));
        Assert.True(Obj("conMsg").activeSelf);
        Run("SystemUI.Documents");
        Assert.True(Obj("conDoc").activeSelf);
        Assert.False(Obj("conMsg").activeSelf);
        // Opening a section shows only its own content and greys its button.
        Assert.Equal(system.gray, Obj("butDoc").GetComponent<Image>().color);
        Run("SystemUI.Pictures", "SystemUI.Settings");
        Assert.True(Obj("conSet").activeSelf);
        Assert.False(Obj("conPic").activeSelf);

        Run("SystemUI.HiddenFiles");
        Assert.True(Obj("happyFile").activeSelf);
        Assert.True(Obj("Fluff5").activeSelf);
        Run("SystemUI.ClickOnHappy");
        Assert.True(Obj("happyPasswordObj").activeSelf);
        // The password check is case sensitive: uu77nn fails, while uU77mM opens the puzzle.
        Run("SystemUI.RightInput uu77nn");
        Assert.False(Obj("happyPuzzle").activeSelf);
        Run("SystemUI.RightInput uU77mM");
        Assert.True(Obj("happyPuzzle").activeSelf);
        Assert.False(Obj("happyPasswordObj").activeSelf);

        // Places the seven target squares at x = −300, −200, …, 300 inside a 1000-wide dark
        // collider; the waits below expect the puzzle to finish with no further steps.
        Obj("PuzzleMovementDark").AddComponent<BoxCollider2D>().size = new Vector2(1000, 100);
        for (int i = 1; i <= 7; i++)
        {
            Obj("puzzleWin" + i).transform.position = new Vector3(i * 100 - 400, 0, 0);
            Obj("puzzleWin" + i).GetComponent<BoxCollider2D>().size = new Vector2(10, 10);
        }
        Run("wait 0.04");
        // While the puzzle runs the cursor is locked; when it ends, message 3 appears and the
        // cursor shows again.
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Run("wait 2");
        Assert.True(Obj("message3button").activeSelf);
        Assert.False(Obj("happyPuzzle").activeSelf);
        Assert.False(Obj("happyFile").activeSelf);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void MainframeTogglesHiddenFilesAndMessagesBackOff()
    {
        Story();
        // Each toggle pressed twice ends Off, and hidden files such as Fluff1 go away again.
        Run("activate SystemUI", "SystemUI.HiddenFiles", "SystemUI.Nachrichtenempfang", "SystemUI.HiddenFiles", "SystemUI.Nachrichtenempfang");
        Assert.Equal("Off", Text("hiddenFilestxt"));
        Assert.False(Obj("Fluff1").activeSelf);
        Assert.Equal("Off", Text("msgAccessTxt"));
        Obj("message1").SetActive(true);
        // Closing message 1 brings up the button for message 2.
        Run("SystemUI.CloseMessage1");
        Assert.True(Obj("message2button").activeSelf);
        Assert.False(Obj("message1").activeSelf);
    }

    [Theory]
    [InlineData(1, 100, 189)]
    [InlineData(2, 200, 399)]
    [InlineData(3, 500, 1499)]
    [InlineData(5, 2000, 3999)]
    [InlineData(6, 5000, 9999)]
    [InlineData(7, 50000, 99999)]
    [InlineData(8, 300000, 699999)]
    public void SilverFluffGivesABonusForTheStoryStage(int eventsPlayed, int least, int most)
    {
        // Marks events 1 to eventsPlayed as played by reflection; for example, 3 played events
        // give a bonus between 500 and 1499.
        Click click = Story();
        for (int i = 1; i <= eventsPlayed; i++)
            typeof(EventManagerNew).GetField("event" + i + "played").SetValue(Get<EventManagerNew>(), true);
        Obj("silverFluff").SetActive(true);
        Run("SilverFluff.SilverFluffClick");
        int bonus = Get<SilverFluff>().bonus;
        Assert.InRange(bonus, least, most);
        // The whole bonus goes into gold, and the image is disabled, so a second click pays
        // nothing.
        Assert.Equal(bonus, click.gold);
        Assert.Equal("The Silver Fluff gifts you \n" + bonus + "\n Fluffcoins!", Text("message"));
        Assert.True(Obj("messageObj").activeSelf);
        Assert.False(Obj("silverFluff").GetComponent<Image>().enabled);
        Run("SilverFluff.SilverFluffClick");
        Assert.Equal(bonus, click.gold);
        // Five seconds later the message and the fluff are gone, and its button is enabled again.
        Run("wait 5");
        Assert.False(Obj("messageObj").activeSelf);
        Assert.False(Obj("silverFluff").activeSelf);
        Assert.True(Obj("silverFluff").GetComponent<Button>().enabled);
    }

    [Fact]
    public void GermanHostTalksThroughTheGameAndAWrongPasswordDeletesTheSave()
    {
        Click click = Story(1e7f);
        // Saving first writes playerInfo.dat under dataPath, so its removal can be checked later.
        Run("GameController.Save", "wait 3");
        Assert.Equal("Willkommen bei Flufftopia! Ich bin Happy, dein Host!", Text("startText"));
        Run("UnlockManager.PurchasedItem1");
        Assert.StartsWith("Super, du hast einen Limonandenstand gebaut!", Text("startText"));
        Run("UnlockManager.PurchasedItem3");
        Assert.StartsWith("Super, du hast die Mine gebaut", Text("startText"));

        // Building the factory brings a yes/no question after about 10 s; Y leads on to the worker
        // task.
        Run("UnlockManager.PurchasedItem6", "wait 10.14");
        Assert.EndsWith("Drücke auf Y, wenn es in Ordnung ist, sonst drücke auf N.", Text("startText"));
        Run("key Y", "wait 0.1");
        Assert.Equal("Danke. Ich brauche deine Hilfe. Du musst etwas für mich tun.", Text("startText"));
        Run("wait 17.1");
        Assert.StartsWith("Stelle bitte in folgender Reihenfolge neue Arbeiter", Text("startText"));
        // Setting the three event flags directly completes the task within 0.2 s.
        Get<Item1>().limoAllEventWorkers = Get<Item2>().bakeryAllEventWorkers = Get<Item3>().mineAllEventWorkers = true;
        Run("wait 0.2");
        Assert.StartsWith("Gut gemacht!", Text("startText"));
        Run("wait 16.1");
        Assert.Equal("Das Passwort lautet A4E2.", Text("startText"));
        // Typing the very password the host gave hides the shop and ends in distrust; ten seconds
        // later the save is deleted and the game quits.
        Run("InputField.Input A4E2", "wait 5.2");
        Assert.False(Obj("shopWindow").activeSelf);
        Assert.Equal("Anscheinend kann ich dir nicht vertrauen.", Text("startText"));
        Assert.True(File.Exists(Path.Combine(dataPath, "playerInfo.dat")));
        Run("wait 10");
        Assert.False(File.Exists(Path.Combine(dataPath, "playerInfo.dat")));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GermanHostTakesNoAtTheFactoryAndBringsSweetyAtTheTower()
    {
        Story(1e7f);
        // N at the factory gets an apology. N at the tower brings the second host sprite and a new
        // greeting 28 s later, and ten seconds after that the plant can be bought.
        Run("UnlockManager.PurchasedItem6", "wait 10.14", "key N", "wait 0.1");
        Assert.Equal("Okay, tut mir leid, ich wollte dich nicht belästigen.", Text("startText"));
        Run("UnlockManager.PurchasedItem7", "wait 12.2", "key N", "wait 28.2");
        Assert.Equal("hostSprite2", Sprite("hostObject"));
        Assert.StartsWith("Hi! Die Störung tut mir leid.", Text("startText"));
        Run("wait 10");
        Assert.True(Obj("buyButton8").GetComponent<Button>().interactable);
        // The plant's four texts, each for its 10 s, with no random text between them.
        Run("UnlockManager.PurchasedItem8");
        foreach (string said in new[] { "Das Kraftwerk bietet", "Es dauert nicht mehr lange", "Das ist so ein spaßiger Ort", "Du hast im Shop aber" })
        {
            // 9.9 s lands just before the next text is due, and the further 0.1 s passes into it.
            Run("wait 9.9");
            Assert.StartsWith(said, Text("startText"));
            Run("wait 0.1");
        }
    }
}
