/*
 * Plays story mode through the host's chain of events. Buying a building with UnlockManager starts
 * that building's event on EventManagerNew. Fixed waits carry the event through its timed lines
 * until its eventNplayed flag is set. Keys Y and N answer the host's questions. Y leads into event
 * A, where hiring workers in a set order brings up a password panel. The right password opens the
 * other shop window and its sliding puzzle, and a wrong one quits. In the puzzle tests the
 * collider boxes are placed by hand, so which piece covers which square is fixed by the test
 * itself.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests : Play
{
    /// <summary>
    /// Fetched again on each use, because loading the scene replaces the objects.
    /// </summary>
    static EventManagerNew Host => Get<EventManagerNew>();

    static void Buy(int building)
    {
        // The short wait gives the purchase a frame to start its event.
        Run("UnlockManager.PurchasedItem" + building, "wait 0.02");
    }

    [Fact]
    public void EachBuildingBoughtStartsItsEventAndRandomFactsFillThePauses()
    {
        // Ten million coins are enough for every building in turn.
        Story(1e7f);
        Run("wait 2.1");
        Assert.Equal("Welcome to Flufftopia! I'm Happy and I will be your host today!", Text("hostText"));
        Buy(1);
        Assert.Equal("Great, you built the lemonade stand! Click on it and hire a worker!", Text("hostText"));
        // Event 1 ends within 67 seconds. After that, random facts on a white message sprite
        // change within each 12.3 second interval.
        Run("wait 67");
        Assert.True(Host.event1played);
        Run("wait 0.4");
        Assert.Equal("msgWhite", Sprite("msgObj"));
        string fact = Text("hostText");
        Run("wait 12.3");
        Assert.NotEqual(fact, Text("hostText"));

        // Building 2 glitches: the bakery shows glitch1 with sound, vanishes after 1.5 seconds,
        // and comes back normal 5 seconds later.
        Buy(2);
        Assert.Equal("glitch1", Obj("bakery").GetComponent<RawImage>().texture.name);
        Assert.True(Obj("sound").GetComponent<AudioSource>().isPlaying);
        Run("wait 1.5");
        Assert.False(Obj("bakery").activeSelf);
        Assert.StartsWith("Oh, something must have gone wrong.", Text("hostText"));
        Run("wait 5");
        Assert.True(Obj("bakery").activeSelf);
        Assert.Equal("normal", Obj("bakery").GetComponent<RawImage>().texture.name);
        Run("wait 9");
        Assert.True(Host.event2played);

        Buy(3);
        Assert.Equal("Great, you’ve built the mine! Now you’ll get even more Fluffcoins!", Text("hostText"));
        Run("wait 20.2");
        Assert.True(Host.event3played);
        Buy(4);
        Assert.StartsWith("The hospital doesn't produce any Fluffcoins.", Text("hostText"));
        Run("wait 25.6");
        Assert.True(Obj("fireworks").activeSelf);
        Run("wait 4");
        Assert.False(Obj("fireworks").activeSelf);
        Assert.True(Host.event4played);
        Buy(5);
        Assert.Equal("The bank benefits from all Fluffs, no matter where they are working.", Text("hostText"));
        Run("wait 10.1");
        Assert.True(Host.event5played);

        Buy(6);
        // Building 7 stays locked until event 6 is finished, here by answering N.
        Assert.False(Obj("buybutton7").GetComponent<Button>().interactable);
        Run("wait 16.2");
        Assert.EndsWith("Press Y if you’re okay with that, press N if not.", Text("hostText"));
        Run("key N");
        Assert.Equal("Okay, sorry. I didn’t mean to bother you.", Text("hostText"));
        Run("wait 5.1");
        Assert.True(Host.event6played);
        Assert.True(Obj("buybutton7").GetComponent<Button>().interactable);

        Buy(7);
        // Answering N at the tower sends the host away; it returns 8 seconds later with
        // hostSprite2.
        Run("wait 8.2", "key N", "wait 5");
        Assert.False(Obj("hostObj").activeSelf);
        Assert.StartsWith("<i>Sorry, our host has to tend to important business matters.", Text("hostText"));
        Run("wait 8");
        Assert.True(Obj("hostObj").activeSelf);
        Assert.Equal("hostSprite2", Sprite("hostObj"));
        Assert.StartsWith("Hi! I’m sorry for any inconveniences.", Text("hostText"));
        Run("wait 10");
        Assert.True(Host.event7played);
        Assert.True(Obj("buybutton8").GetComponent<Button>().interactable);

        Buy(8);
        Assert.Equal("the flufftomic plant is the best way to get Fluffcoins.", Text("hostText"));
        Run("wait 40.1");
        Assert.True(Host.event8played);
        // Event A never started, because every question was answered with N.
        Assert.False(Host.startEventA);
    }

    [Fact]
    public void RandomFactsMayBringTheSilverFluff()
    {
        Story();
        // Marking event 1 as played lets random facts run without buying anything.
        Host.event1played = true;
        // The silver fluff comes by chance, but the fixed seed 7 set by Play makes the loop's
        // outcome repeatable, and it gives up after 200 intervals.
        for (int i = 0; i < 200 && !Obj("silverFluff").activeSelf; i++)
            Run("wait 12.3");
        Assert.True(Obj("silverFluff").activeSelf);
    }

    [Fact]
    public void YesAtTheTowerStartsEventA()
    {
        Story(1e7f);
        Buy(7);
        Run("wait 8.2", "key Y", "wait 7.1");
        Assert.True(Obj("eventAObj").activeSelf);
        // Answering Y starts event A instead of finishing event 7.
        Assert.False(Host.event7played);
    }

    // Y at the factory, then the workers in Happy's order, up to the password panel.
    static void ToPassword()
    {
        Story(1e7f);
        // A hundred free workers make sure every hire in the sequence can succeed.
        Get<Workers>().freeWorkersCount = 100;
        for (int i = 1; i <= 6; i++)
            Buy(i);
        Run("wait 16.2", "key Y", "wait 7.1");
        Assert.True(Obj("eventAObj").activeSelf);
        Assert.False(Obj("buyButton8").GetComponent<Button>().interactable);
        Repeat("Item1.HireWorker", 3);
        // Item1 hires made before the expected order leave eventWorkers at 0. The counted order is
        // 8 of Item3, then 3 of Item1, then 7 of Item2.
        Assert.Equal(0, Get<Item1>().eventWorkers);
        Repeat("Item3.HireWorker", 8);
        Repeat("Item1.HireWorker", 3);
        Repeat("Item2.HireWorker", 7);
        Assert.StartsWith("Well done!", Text("hostText"));
        Run("Shopbuttonscript.OpenWindow");
        // While event A runs, the shop button does not open the shop window.
        Assert.False(Obj("shopWindow").activeSelf);
        Run("wait 14.1");
        Assert.True(Obj("inputPanel").activeSelf);
        Assert.Equal("The password is \n22ee.", Text("hostText"));
    }

    [Fact]
    public void EventAWithTheRightPasswordOpensTheOtherShopWindow()
    {
        ToPassword();
        // Typing 22eE passes for the shown 22ee, so the password check ignores letter case.
        Run("InputField.Input 22eE", "wait 0.1");
        Assert.True(Host.startEventB);
        Assert.False(Obj("shopWindow").activeSelf);
        Assert.True(Obj("altShopWindow").activeSelf);
        Assert.StartsWith("Okay, now I need you to solve this problem.", Text("hostText"));
        // With the normal shop switched off, the shop button now opens the other window.
        Obj("altShopWindow").SetActive(false);
        Run("Shopbuttonscript.OpenWindow");
        Assert.True(Obj("altShopWindow").activeSelf);
        Assert.False(Obj("shopWindow").activeSelf);
    }

    [Fact]
    public void EventAWithAWrongPasswordClosesTheShopAndQuits()
    {
        ToPassword();
        // After a wrong password the game quits between 7.8 and 8.0 seconds.
        Run("InputField.Input 22ef", "wait 0.1");
        Assert.False(Obj("shopWindow").activeSelf);
        Assert.Equal("Apparently, I can’t trust you.", Text("hostText"));
        Run("wait 7.8");
        Assert.False(Engine.quit);
        Run("wait 0.2");
        Assert.True(Engine.quit);
    }

    /// <summary>
    /// Places the object and sets the size of its BoxCollider2D, adding one if it is missing, so
    /// overlaps come only from these numbers.
    /// </summary>
    static void Box(string name, float x, float y, float width, float height)
    {
        GameObject obj = Obj(name);
        obj.transform.localPosition = new Vector3(x, y, 0);
        (obj.GetComponent<BoxCollider2D>() ?? obj.AddComponent<BoxCollider2D>()).size = new Vector2(width, height);
    }

    static bool Empty(string square)
    {
        return Obj(square).GetComponent<EmptyTrigger>().emptySquare;
    }

    [Fact]
    public void APuzzlePieceMovesOnlyIntoAnEmptySquareAndCoversIt()
    {
        Story();
        PuzzleMovementDark dark = Get<PuzzleMovementDark>();
        // Dark sits at x 109 and light at -109, with square panel6 under light.
        Box("PuzzleMovementDark", 109, -220, 100, 100);
        Box("PuzzleMovementLight", -109, -220, 100, 100);
        Box("PuzzleMovementDark.panel6", -109, -220, 50, 50);
        // The move left is refused while light covers panel6, so dark.x stays 2.
        Run("wait 0.02", "PuzzleMovementDark.MoveLeft");
        Assert.Equal(2, dark.x);
        Assert.False(Empty("PuzzleMovementDark.panel6"));

        // Once light moves down, panel6 is free; dark then lands exactly on it at (-109, -220),
        // and moving right brings x back to 2.
        Run("PuzzleMovementLight.MoveDown");
        Assert.True(Empty("PuzzleMovementDark.panel6"));
        Run("PuzzleMovementDark.MoveLeft");
        Assert.Equal(new Vector3(-109, -220, 0), dark.transform.localPosition);
        Assert.False(Empty("PuzzleMovementDark.panel6"));
        Run("PuzzleMovementDark.MoveRight");
        Assert.Equal(2, dark.x);
        Assert.True(Empty("PuzzleMovementDark.panel6"));
    }

    [Fact]
    public void CoveringPuzzleWinsFourSquaresShowsTheWinAndClosesTheOtherShopWindow()
    {
        ToPassword();
        Run("InputField.Input 22ee", "wait 0.1");
        Assert.True(Obj("altShopWindow").activeSelf);
        // Square 1 lies above dark and squares 2 to 4 form a row that light, 300 wide, covers
        // after moving down.
        Box("PuzzleMovementDark", 109, -220, 100, 100);
        Box("PuzzleMovementLight", 0, 110, 300, 100);
        Box("PuzzleWin.panel1", 109, 0, 50, 50);
        Box("PuzzleWin.panel2", -100, -110, 50, 50);
        Box("PuzzleWin.panel3", 0, -110, 50, 50);
        Box("PuzzleWin.panel4", 100, -110, 50, 50);
        Run("PuzzleMovementDark.MoveUp", "wait 2");
        // Covering one square is not a win; the win appears only once light covers the other
        // three, with the window closing a second later.
        Assert.False(Get<PuzzleWin>().winState);
        Run("PuzzleMovementLight.MoveDown", "wait 1.02");
        Assert.True(Obj("winStateObj").activeSelf);
        Assert.True(Obj("altShopWindow").activeSelf);
        Run("wait 1");
        Assert.False(Obj("altShopWindow").activeSelf);
    }
}
