/*
 * Keeps the game's saved state as plain fields on one GameController that survives scene loads,
 * and moves that state to and from a JSON file in Application.persistentDataPath. Save copies each
 * S field into a new PlayerData and writes it. Load reads the file back and copies every
 * PlayerData field over the S fields. Delete removes the file and puts the fields back to a
 * starting state. None of the three reads live game components, so other code has to fill the S
 * fields before Save and read them after Load.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// This is the snapshot that Save writes. JsonUtility stores its public fields under their names,
/// so renaming one makes existing files load that value as false or 0. It mirrors GameController's
/// fields except languageS.
/// </summary>
[System.Serializable]
class PlayerData
{
    public float goldD;
    public float goldperclickD;
    /// <summary>
    /// The purchase and unlock flags S1 to S11 and U1 to U8 match, by number, the GameController
    /// fields of the same name.
    /// </summary>
    public bool purchasedS1D;
    public bool purchasedS2D;
    public bool purchasedS3D;
    public bool purchasedS4D;
    public bool purchasedS5D;
    public bool purchasedS6D;
    public bool purchasedS7D;
    public bool purchasedS8D;
    public bool purchasedS9D;
    public bool purchasedS10D;
    public bool purchasedS11D;
    public bool unlockS1D;
    public bool unlockS2D;
    public bool unlockS3D;
    public bool unlockS4D;
    public bool unlockS5D;
    public bool unlockS6D;
    public bool unlockS7D;
    public bool unlockS8D;
    public bool unlockS9D;
    public bool unlockS10D;
    public bool unlockS11D;
    public bool unlockU1D;
    public bool unlockU2D;
    public bool unlockU3D;
    public bool unlockU4D;
    public bool unlockU5D;
    public bool unlockU6D;
    public bool unlockU7D;
    public bool unlockU8D;
    public bool purchasedU1D;
    public bool purchasedU2D;
    public bool purchasedU3D;
    public bool purchasedU4D;
    public bool purchasedU5D;
    public bool purchasedU6D;
    public bool purchasedU7D;
    public bool purchasedU8D;
    /// <summary>
    /// These hold the worker pool, the costs and the per-item worker counts. Only items 1, 2, 3, 6
    /// and 8 have a stored count.
    /// </summary>
    public float freeWorkersCountD;
    public float baseCostD;
    public float costD;
    public float boughtWorkersD;
    public float workersCountItem1D;
    public float workersCountItem2D;
    public float workersCountItem3D;
    public float workersCountItem6D;
    public float workersCountItem8D;
    /// <summary>
    /// From here on the names are exactly the same as in GameController, ending in S rather than D,
    /// so Save and Load assign fields of the same name.
    /// </summary>
    public bool randomTextactiveS;
    public bool event1startedS;
    public bool event2startedS;
    public bool event3startedS;
    public bool event4startedS;
    public bool event5startedS;
    public bool event6startedS;
    public bool event7startedS;
    public bool event8startedS;
    public bool event1playedS;
    public bool event2playedS;
    public bool event3playedS;
    public bool event4playedS;
    public bool event5playedS;
    public bool event6playedS;
    public bool event7playedS;
    public bool event8playedS;
    public bool eventAplayedS;
    public bool eventBplayedS;
    public bool startEventAS;
    public bool startEventBS;
    public bool eventAstartedS;
    public bool eventBstartedS;
    public bool sweetyEndingS;
}

public class GameController : MonoBehaviour
{
    /// <summary>
    /// This is the single surviving instance, set in Awake. It stays null until the first
    /// GameController awakens.
    /// </summary>
    public static GameController gameController;

    /// <summary>
    /// This field is not part of PlayerData, and Save, Load and Delete do not touch it. Its value
    /// lasts only as long as this object.
    /// </summary>
    public bool languageS = false;
    /// <summary>
    /// These are the live copies of the saved values. Through workersCountItem8S, each maps to the
    /// PlayerData field of the same name with D in place of the final S.
    /// </summary>
    public float goldS;
    public float goldperclickS;
    public bool purchasedS1S;
    public bool purchasedS2S;
    public bool purchasedS3S;
    public bool purchasedS4S;
    public bool purchasedS5S;
    public bool purchasedS6S;
    public bool purchasedS7S;
    public bool purchasedS8S;
    public bool purchasedS9S;
    public bool purchasedS10S;
    public bool purchasedS11S;
    public bool unlockS1S;
    public bool unlockS2S;
    public bool unlockS3S;
    public bool unlockS4S;
    public bool unlockS5S;
    public bool unlockS6S;
    public bool unlockS7S;
    public bool unlockS8S;
    public bool unlockS9S;
    public bool unlockS10S;
    public bool unlockS11S;
    public bool unlockU1S;
    public bool unlockU2S;
    public bool unlockU3S;
    public bool unlockU4S;
    public bool unlockU5S;
    public bool unlockU6S;
    public bool unlockU7S;
    public bool unlockU8S;
    public bool purchasedU1S;
    public bool purchasedU2S;
    public bool purchasedU3S;
    public bool purchasedU4S;
    public bool purchasedU5S;
    public bool purchasedU6S;
    public bool purchasedU7S;
    public bool purchasedU8S;
    public float freeWorkersCountS;
    public float baseCostS;
    public float costS;
    public float boughtWorkersS;
    public float workersCountItem1S;
    public float workersCountItem2S;
    public float workersCountItem3S;
    public float workersCountItem6S;
    public float workersCountItem8S;
    /// <summary>
    /// These event and ending flags keep identical names in PlayerData.
    /// </summary>
    public bool randomTextactiveS;
    public bool event1startedS;
    public bool event2startedS;
    public bool event3startedS;
    public bool event4startedS;
    public bool event5startedS;
    public bool event6startedS;
    public bool event7startedS;
    public bool event8startedS;
    public bool event1playedS;
    public bool event2playedS;
    public bool event3playedS;
    public bool event4playedS;
    public bool event5playedS;
    public bool event6playedS;
    public bool event7playedS;
    public bool event8playedS;
    public bool eventAplayedS;
    public bool eventBplayedS;
    public bool startEventAS;
    public bool startEventBS;
    public bool eventAstartedS;
    public bool eventBstartedS;
    public bool sweetyEndingS;

    /// <summary>
    /// Keeps one instance across scenes. The first GameController to awaken registers itself and is
    /// kept alive by DontDestroyOnLoad. Any later one, such as the copy in a scene that loads
    /// again, destroys its own GameObject, so the first instance's values are the ones that
    /// persist.
    /// </summary>
    void Awake()
    {
        if (gameController == null)
        {
            // DontDestroyOnLoad acts on root GameObjects, so this object is meant to sit at the
            // top of its scene hierarchy.
            DontDestroyOnLoad(gameObject);
            gameController = this;
        }
        else if (gameController != this)
        {
            // Destroy removes the whole duplicate GameObject, including any other components on
            // it, and takes effect at the end of the frame.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Writes the current S fields to disk. Each call builds a new PlayerData, so nothing from an
    /// earlier save carries over, and every field in the file is rewritten.
    /// </summary>
    public void Save()
    {
        PlayerData data = new PlayerData();
        data.goldD = goldS;
        data.goldperclickD = goldperclickS;
        data.purchasedS1D = purchasedS1S;
        data.purchasedS2D = purchasedS2S;
        data.purchasedS3D = purchasedS3S;
        data.purchasedS4D = purchasedS4S;
        data.purchasedS5D = purchasedS5S;
        data.purchasedS6D = purchasedS6S;
        data.purchasedS7D = purchasedS7S;
        data.purchasedS8D = purchasedS8S;
        data.purchasedS9D = purchasedS9S;
        data.purchasedS10D = purchasedS10S;
        data.purchasedS11D = purchasedS11S;
        data.unlockS1D = unlockS1S;
        data.unlockS2D = unlockS2S;
        data.unlockS3D = unlockS3S;
        data.unlockS4D = unlockS4S;
        data.unlockS5D = unlockS5S;
        data.unlockS6D = unlockS6S;
        data.unlockS7D = unlockS7S;
        data.unlockS8D = unlockS8S;
        data.unlockS9D = unlockS9S;
        data.unlockS10D = unlockS10S;
        data.unlockS11D = unlockS11S;
        data.unlockU1D = unlockU1S;
        data.unlockU2D = unlockU2S;
        data.unlockU3D = unlockU3S;
        data.unlockU4D = unlockU4S;
        data.unlockU5D = unlockU5S;
        data.unlockU6D = unlockU6S;
        data.unlockU7D = unlockU7S;
        data.unlockU8D = unlockU8S;
        data.purchasedU1D = purchasedU1S;
        data.purchasedU2D = purchasedU2S;
        data.purchasedU3D = purchasedU3S;
        data.purchasedU4D = purchasedU4S;
        data.purchasedU5D = purchasedU5S;
        data.purchasedU6D = purchasedU6S;
        data.purchasedU7D = purchasedU7S;
        data.purchasedU8D = purchasedU8S;
        data.freeWorkersCountD = freeWorkersCountS;
        data.baseCostD = baseCostS;
        data.costD = costS;
        data.boughtWorkersD = boughtWorkersS;
        data.workersCountItem1D = workersCountItem1S;
        data.workersCountItem2D = workersCountItem2S;
        data.workersCountItem3D = workersCountItem3S;
        data.workersCountItem6D = workersCountItem6S;
        data.workersCountItem8D = workersCountItem8S;
        data.randomTextactiveS = randomTextactiveS;
        data.event1startedS = event1startedS;
        data.event2startedS = event2startedS;
        data.event3startedS = event3startedS;
        data.event4startedS = event4startedS;
        data.event5startedS = event5startedS;
        data.event6startedS = event6startedS;
        data.event7startedS = event7startedS;
        data.event8startedS = event8startedS;
        data.event1playedS = event1playedS; 
        data.event2playedS = event2playedS;
        data.event3playedS = event3playedS;
        data.event4playedS = event4playedS;
        data.event5playedS = event5playedS;
        data.event6playedS = event6playedS;
        data.event7playedS = event7playedS;
        data.event8playedS = event8playedS;
        data.eventAplayedS = eventAplayedS;
        data.eventBplayedS = eventBplayedS;
        data.startEventAS = startEventAS;
        data.startEventBS = startEventBS;
        data.eventAstartedS = eventAstartedS;
        data.eventBstartedS = eventBstartedS;
        data.sweetyEndingS = sweetyEndingS;

        // WriteAllText creates or overwrites playerInfo.dat in one call, and file errors are not
        // caught here, so they reach the caller. ToJson writes the compact form: one JSON object
        // with a key for each PlayerData field.
        File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Restores the S fields from playerInfo.dat. If there is no file, or the file cannot be
    /// parsed, it returns without changing any field, so the current values stay in place (for
    /// example, those set by Delete).
    /// </summary>
    public void Load()
    {
        Debug.Log("load");
        // Save, Load and Delete each build this same path string. Changing it in only one place
        // would make them use different files.
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            // The read sits outside the try, so file read errors propagate. Only parse failures
            // are absorbed below.
            string json = File.ReadAllText(Application.persistentDataPath + "/playerInfo.dat");
            PlayerData data = null;
            try
            {
                // FromJson throws ArgumentException on malformed JSON. The empty catch leaves data
                // null, and the check below turns that into an early return.
                data = JsonUtility.FromJson<PlayerData>(json);
            }
            catch (System.ArgumentException)
            {
            }
            // Returning before any assignment means a damaged file never leaves the state half
            // overwritten.
            if (data == null)
            {
                return;
            }

            // Every field is overwritten from data. A key missing from the file arrives as its
            // PlayerData default, false or 0, and replaces the in-memory value.
            goldS = data.goldD;
            goldperclickS = data.goldperclickD;
            purchasedS1S = data.purchasedS1D;
            purchasedS2S = data.purchasedS2D;
            purchasedS3S = data.purchasedS3D;
            purchasedS4S = data.purchasedS4D;
            purchasedS5S = data.purchasedS5D;
            purchasedS6S = data.purchasedS6D;
            purchasedS7S = data.purchasedS7D;
            purchasedS8S = data.purchasedS8D;
            purchasedS9S = data.purchasedS9D;
            purchasedS10S = data.purchasedS10D;
            purchasedS11S = data.purchasedS11D;
            unlockS1S = data.unlockS1D;
            unlockS2S = data.unlockS2D;
            unlockS3S = data.unlockS3D;
            unlockS4S = data.unlockS4D;
            unlockS5S = data.unlockS5D;
            unlockS6S = data.unlockS6D;
            unlockS7S = data.unlockS7D;
            unlockS8S = data.unlockS8D;
            unlockS9S = data.unlockS9D;
            unlockS10S = data.unlockS10D;
            unlockS11S = data.unlockS11D;
            unlockU1S = data.unlockU1D;
            unlockU2S = data.unlockU2D;
            unlockU3S = data.unlockU3D;
            unlockU4S = data.unlockU4D;
            unlockU5S = data.unlockU5D;
            unlockU6S = data.unlockU6D;
            unlockU7S = data.unlockU7D;
            unlockU8S = data.unlockU8D;
            purchasedU1S = data.purchasedU1D;
            purchasedU2S = data.purchasedU2D;
            purchasedU3S = data.purchasedU3D;
            purchasedU4S = data.purchasedU4D;
            purchasedU5S = data.purchasedU5D;
            purchasedU6S = data.purchasedU6D;
            purchasedU7S = data.purchasedU7D;
            purchasedU8S = data.purchasedU8D;
            freeWorkersCountS = data.freeWorkersCountD;
            baseCostS = data.baseCostD;
            costS = data.costD;   
            boughtWorkersS = data.boughtWorkersD;
            workersCountItem1S = data.workersCountItem1D;
            workersCountItem2S = data.workersCountItem2D;
            workersCountItem3S = data.workersCountItem3D;
            workersCountItem6S = data.workersCountItem6D;
            workersCountItem8S = data.workersCountItem8D;   
            randomTextactiveS = data.randomTextactiveS;
            event1startedS = data.event1startedS;
            event2startedS = data.event2startedS;
            event3startedS = data.event3startedS;
            event4startedS = data.event4startedS;
            event5startedS = data.event5startedS;
            event6startedS = data.event6startedS;
            event7startedS = data.event7startedS;
            event8startedS = data.event8startedS;
            event1playedS = data.event1playedS; 
            event2playedS = data.event2playedS;
            event3playedS = data.event3playedS;
            event4playedS = data.event4playedS;
            event5playedS = data.event5playedS;
            event6playedS = data.event6playedS;
            event7playedS = data.event7playedS;
            event8playedS = data.event8playedS;
            eventAplayedS = data.eventAplayedS;
            eventBplayedS = data.eventBplayedS;
            startEventAS = data.startEventAS;
            startEventBS = data.startEventBS;
            eventAstartedS = data.eventAstartedS;
            eventBstartedS = data.eventBstartedS;
            sweetyEndingS = data.sweetyEndingS;
        }
    }

    /// <summary>
    /// Starts a new game. It stores 0 under the PlayerPrefs key reset, removes the save file and
    /// puts every saved field back to its starting value. It does not call Save, so the reset
    /// values reach disk only the next time Save runs.
    /// </summary>
    public void Delete()
    {
        PlayerPrefs.SetInt("reset", 0);

        // Once the file is gone, later Load calls leave the fields untouched, so the reset values
        // below stay in effect.
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            File.Delete(Application.persistentDataPath + "/playerInfo.dat");
        }

        Debug.Log("Delete");

        goldS = 0f;
        // goldperclickS is the only field reset to something other than 0 or false; baseCostS and
        // costS, for example, become 0. languageS is left as it is.
        goldperclickS = 1f;
        purchasedS1S = false;
        purchasedS2S = false;
        purchasedS3S = false;
        purchasedS4S = false;
        purchasedS5S = false;
        purchasedS6S = false;
        purchasedS7S = false;
        purchasedS8S = false;
        purchasedS9S = false;
        purchasedS10S = false;
        purchasedS11S = false;
        unlockS1S = false;
        unlockS2S = false;
        unlockS3S = false;
        unlockS4S = false;
        unlockS5S = false;
        unlockS6S = false;
        unlockS7S = false;
        unlockS8S = false;
        unlockS9S = false;
        unlockS10S = false;
        unlockS11S = false;
        unlockU1S = false;
        unlockU2S = false;
        unlockU3S = false;
        unlockU4S = false;
        unlockU5S = false;
        unlockU6S = false;
        unlockU7S = false;
        unlockU8S = false;
        purchasedU1S = false;
        purchasedU2S = false;
        purchasedU3S = false;
        purchasedU4S = false;
        purchasedU5S = false;
        purchasedU6S = false;
        purchasedU7S = false;
        purchasedU8S = false;
        freeWorkersCountS = 0f;
        baseCostS = 0f;
        costS = 0f;
        boughtWorkersS = 0f;
        workersCountItem1S = 0f;
        workersCountItem2S = 0f;
        workersCountItem3S = 0f;
        workersCountItem6S = 0f;
        workersCountItem8S = 0f;
        randomTextactiveS = false;
        event1startedS = false;
        event2startedS = false;
        event3startedS = false;
        event4startedS = false;
        event5startedS = false;
        event6startedS = false;
        event7startedS = false;
        event8startedS = false;
        event1playedS = false;
        event2playedS = false;
        event3playedS = false;
        event4playedS = false;
        event5playedS = false;
        event6playedS = false;
        event7playedS = false;
        event8playedS = false;
        eventAplayedS = false;
        eventBplayedS = false;
        startEventAS = false;
        startEventBS = false;
        eventAstartedS = false;
        eventBstartedS = false;
        sweetyEndingS = false;
    }
}
