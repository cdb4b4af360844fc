/*
 * Builds each scene in code. Every script type listed for the scene gets its own object, named
 * after the type. Each script's public fields that are still null are then filled by name and type
 * with objects, components, other scripts of the scene, or blank assets, and Named creates any
 * object that does not exist yet. Objects in the inactive list are switched off last. The
 * name-to-object map is rebuilt on every Build, while Find searches the engine's live objects and
 * serves the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Does Unity's part in loading a scene: one object per script, every public field still null
// wired by its name and type, and the objects the scripts switch on later left inactive.
public static class Scenes
{
    /// <summary>
    /// The array position is the build index. Engine.Load refuses any name not in this list.
    /// </summary>
    public static readonly string[] buildOrder = { "start", "game", "endless", "Options", "credits" };

    /// <summary>
    /// "game" and "endless" both use this list, so they build the same objects.
    /// </summary>
    static readonly Type[] game =
    {
        typeof(Click), typeof(Workers), typeof(UnlockManager), typeof(ShopManager), typeof(Item1), typeof(Item2),
        typeof(Item3), typeof(Item4), typeof(Item5), typeof(Item6), typeof(Item7), typeof(Item8), typeof(GPSDisplay),
        typeof(EventManagerNew), typeof(Event1), typeof(Event2), typeof(Event3), typeof(Event4), typeof(Event5),
        typeof(Event6), typeof(Event7), typeof(Event8), typeof(EventA), typeof(InputField), typeof(EventManager),
        typeof(RandomText), typeof(Shopbuttonscript), typeof(SilverFluff), typeof(SunScript), typeof(Brunnen),
        typeof(Firework), typeof(RandomWokrerSprite), typeof(WinObjScript), typeof(ESConoff), typeof(ESC),
        typeof(GameMenuScript), typeof(PanelShowHide), typeof(PuzzleWin), typeof(PuzzleMovementDark),
        typeof(PuzzleMovementLight), typeof(Switches), typeof(EndUIChange), typeof(SystemUI), typeof(GameMusicScript)
    };

    static readonly Dictionary<string, Type[]> scripts = new Dictionary<string, Type[]>
    {
        { "start", new[] { typeof(StartMenuScript), typeof(StartBonusEndings), typeof(MainMenuMusic), typeof(GameController) } },
        { "game", game },
        { "endless", game },
        { "Options", new[] { typeof(SettingsScript) } },
        { "credits", new[] { typeof(CreditsText), typeof(ScrollviewScript) } }
    };

    // The names the scripts give another script's object.
    static readonly Dictionary<string, Type> aliases = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
    {
        { "limo", typeof(Item1) }, { "bakery", typeof(Item2) }, { "mine", typeof(Item3) }, { "bank", typeof(Item4) },
        { "hospital", typeof(Item5) }, { "factory", typeof(Item6) }, { "tower", typeof(Item7) }, { "akw", typeof(Item8) },
        { "eventMan", typeof(EventManagerNew) }, { "event1", typeof(Event1) }, { "event1Obj", typeof(Event1) },
        { "event2Obj", typeof(Event2) }, { "event3Obj", typeof(Event3) }, { "event4Obj", typeof(Event4) },
        { "event5Obj", typeof(Event5) }, { "event6Obj", typeof(Event6) }, { "event7Obj", typeof(Event7) },
        { "event8Obj", typeof(Event8) }, { "eventAObj", typeof(EventA) }, { "inputPanel", typeof(InputField) },
        { "shopButton", typeof(Shopbuttonscript) }, { "shop", typeof(Shopbuttonscript) },
        { "silverFluff", typeof(SilverFluff) }, { "click", typeof(Click) }, { "onOff", typeof(ESConoff) },
        { "escObj", typeof(ESConoff) }, { "blackAnim", typeof(EndUIChange) }, { "winObject", typeof(WinObjScript) },
        { "fireworks", typeof(Firework) }, { "sun", typeof(SunScript) }, { "altShopWindow", typeof(PuzzleWin) }
    };

    // The objects that scripts switch on later: those of scripts, and the plain ones. Not hostObj, which Event7 hides first.
    static readonly string[] inactive =
    {
        "Item1", "Item2", "Item3", "Item4", "Item5", "Item6", "Item7", "Item8", "Event1", "Event2", "Event3", "Event4",
        "Event5", "Event6", "Event7", "Event8", "EventA", "InputField", "SilverFluff", "Firework", "WinObjScript",
        "PuzzleWin", "Switches", "EndUIChange", "SystemUI",
        "buybutton1", "buybutton2", "buybutton3", "buybutton4", "buybutton5", "buybutton6", "buybutton7", "buybutton8",
        "button1", "button2", "button3", "button4", "button5", "button6", "button7", "button8", "button9", "button10",
        "button11", "button12", "button13", "button14", "button15", "button16", "button17", "button18", "button19",
        "button20", "shopButtonUpgrade", "shopButtonUpgrade2", "einblendung", "shopWindow", "escWindow", "eis", "text",
        "winStateObj", "panel", "inputObj", "loadingBar", "black", "countdown", "doc1", "rauschObj", "changedMusic",
        "sun3", "fw1", "fw2", "fw3", "fw4", "fw5", "fw6", "navigation", "content", "conPic", "conDoc", "conMsg", "conSet",
        "messagePasswordPanel", "message2button", "message3button", "newMessage", "happyFile", "happyPasswordObj",
        "happyPuzzle", "Fluff1", "Fluff2", "Fluff3", "Fluff4", "Fluff5", "inputManagerObject", "messageObj",
        "rainbowObj", "hatObj"
    };

    // Fields that each script has of its own, named like Item2.gpsText.
    static readonly string[] ownFields = { "guiWorkerDisplay", "gpsText", "panel1", "panel2", "panel3", "panel4", "panel5", "panel6" };

    // Components that scripts look up with GetComponent, beyond the Image every object has.
    static readonly Dictionary<string, Type> lookedUp = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
    {
        { "Shopbuttonscript", typeof(Button) }, { "shopButtonClose", typeof(Button) }, { "SilverFluff", typeof(Button) },
        { "Item2", typeof(RawImage) }, { "sidePanel", typeof(Outline) }, { "messageObj", typeof(Outline) },
        { "messageTxt", typeof(Outline) }, { "toggle", typeof(Toggle) }
    };

    /// <summary>
    /// Maps object names to objects for the scene being built, ignoring case. Two fields whose
    /// names differ only in case therefore share one object.
    /// </summary>
    static Dictionary<string, GameObject> named;

    public static void Build(string scene)
    {
        // A new map for each build, so an object from an earlier build is never handed out again.
        named = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        // Every script is added before any wiring, so a field can be filled with a script whose
        // type comes later in the list.
        List<MonoBehaviour> behaviours = scripts[scene].Select(type => (MonoBehaviour)Named(type.Name).AddComponent(type)).ToList();
        foreach (MonoBehaviour behaviour in behaviours)
            Wire(behaviour, behaviours);
        // PuzzleWin sits on the other shop window, the one it closes.
        foreach (PuzzleWin win in behaviours.OfType<PuzzleWin>())
            win.shopWindow = win.gameObject;
        // Switching off comes after wiring, so objects made by Named while wiring are covered too.
        // A listed name that this scene never created is skipped: "button7" is switched off only
        // if some field named it.
        foreach (string name in inactive)
            if (named.TryGetValue(name, out GameObject obj))
                obj.SetActive(false);
    }

    /// <summary>
    /// Fills each public instance field that is null. Value-type fields never are, because GetValue
    /// returns a boxed value, so floats and ints are skipped. A string field stays null, since no
    /// branch below gives it a value.
    /// </summary>
    static void Wire(MonoBehaviour behaviour, List<MonoBehaviour> behaviours)
    {
        foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(behaviour) != null)
                continue;
            Type type = field.FieldType;
            // An own field gets its own object: Item2.gpsText is a different object from
            // Item3.gpsText. Other field names are shared across scripts, so every script's
            // goldDisplay is the same object.
            string name = ownFields.Contains(field.Name) ? behaviour.GetType().Name + "." + field.Name : field.Name;
            object value = null;
            if (type == typeof(GameObject))
                value = Named(aliases.TryGetValue(name, out Type script) ? script.Name : name);
            else if (typeof(MonoBehaviour).IsAssignableFrom(type))
                value = behaviours.FirstOrDefault(b => b.GetType() == type);
            else if (typeof(Component).IsAssignableFrom(type))
                value = Named(name).GetComponent(type) ?? Named(name).AddComponent(type);
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                // A blank asset named after its field. For an Image's sprite, that name is what
                // Print shows after "picture ".
                UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(type);
                blank.name = field.Name;
                value = blank;
            }
            if (value != null)
                field.SetValue(behaviour, value);
        }
    }

    /// <summary>
    /// Creates each name once per build. Every new object gets an Image, plus the component that
    /// lookedUp names for it, plus a trigger box if it is a puzzle square.
    /// </summary>
    static GameObject Named(string name)
    {
        if (named.TryGetValue(name, out GameObject obj))
            return obj;
        named[name] = obj = new GameObject(name);
        obj.AddComponent<Image>();
        if (lookedUp.TryGetValue(name, out Type type))
            obj.AddComponent(type);
        if (IsSquare(name))
        {
            obj.AddComponent<EmptyTrigger>();
            // Marks the square as a trigger, so Engine.Triggers sends it enter and exit messages
            // when another box overlaps it.
            obj.AddComponent<BoxCollider2D>().isTrigger = true;
        }
        return obj;
    }

    // The puzzle squares: the pieces' and PuzzleWin's panels, and the mainframe puzzle's puzzleWin1-7.
    static bool IsSquare(string name)
    {
        // "PuzzleMovementDark.panel3" matches through its own-field name, and so does "puzzleWin4"
        // in any case. A plain "panel" does not match, because it has no dot.
        return name.Contains(".panel") || name.StartsWith("puzzleWin", StringComparison.OrdinalIgnoreCase);
    }

    // An object of the loaded scenes by its name or the name a script gives it.
    public static GameObject Find(string name)
    {
        // An alias is looked up first, so "limo" finds "Item1". The lookup throws on a null name,
        // which is why callers pass "".
        if (aliases.TryGetValue(name, out Type script))
            name = script.Name;
        // Returns the first live object with that name, ignoring case, in Engine.objects order;
        // inactive objects are included.
        return Engine.objects.FirstOrDefault(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase));
    }
}
