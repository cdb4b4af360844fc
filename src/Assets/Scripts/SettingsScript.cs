/*
 * Runs the Options screen. When enabled, it syncs the fullscreen toggle and the three resolution
 * buttons with the current screen. Its public handlers change resolution, fullscreen and the
 * volumes of two mixers. Muting sets a mixer parameter to -80 and locks its slider, and unmuting
 * applies the slider's value again. ReturnButton leaves Options in one of three ways, depending on
 * how Options was opened and on the static reset flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class SettingsScript : MonoBehaviour
{
    public AudioMixer musicMixer;
    public AudioMixer sfxMixer;
    public Button button1, button2, button3, engBut, gerBut;
    public Slider musicSlider, sfxSlider;
    public Sprite white, orange;
    public GameObject toggle;   
    
    private Vector2 resolution;
    /// <summary>
    /// Static, so it stays set across scene loads; while it is true, ReturnButton goes to the start
    /// scene instead of the saved scene and then clears it.
    /// </summary>
    public static bool reset = false;

    private void OnEnable()
    {
        if (Screen.fullScreen)
        {
            toggle.GetComponent<Toggle>().isOn = true;
        }
        else if (!Screen.fullScreen)
        {
            toggle.GetComponent<Toggle>().isOn = false;
        }

        resolution.x = Screen.width;
        resolution.y = Screen.height;
        // Only exact 1920x1080 and 1600x900 sizes are matched; any other size, such as 2560x1440,
        // highlights the third (1280x720) button.
        if (resolution.x == 1920 && resolution.y == 1080)
        {
            button1.GetComponent<Image>().sprite = orange;
            button2.GetComponent<Image>().sprite = white;
            button3.GetComponent<Image>().sprite = white;
        }
        else if (resolution.x == 1600 && resolution.y == 900)
        {
            button1.GetComponent<Image>().sprite = white;
            button2.GetComponent<Image>().sprite = orange;
            button3.GetComponent<Image>().sprite = white;
        }
        else
        {
            button1.GetComponent<Image>().sprite = white;
            button2.GetComponent<Image>().sprite = white;
            button3.GetComponent<Image>().sprite = orange;
        }

    }

    public void res1920x1080()
    {
        // false asks for windowed mode, so the fullscreen toggle is cleared to match.
        Screen.SetResolution(1920, 1080, false);
        button1.GetComponent<Image>().sprite = orange;
        button2.GetComponent<Image>().sprite = white;
        button3.GetComponent<Image>().sprite = white;
        toggle.GetComponent<Toggle>().isOn = false;
    }

    public void res1600x900()
    {
        Screen.SetResolution(1600, 900, false);
        button1.GetComponent<Image>().sprite = white;
        button2.GetComponent<Image>().sprite = orange;
        button3.GetComponent<Image>().sprite = white;
        toggle.GetComponent<Toggle>().isOn = false;
    }

    public void res1280x720()
    {
        Screen.SetResolution(1280, 720, false);
        button1.GetComponent<Image>().sprite = white;
        button2.GetComponent<Image>().sprite = white;
        button3.GetComponent<Image>().sprite = orange;
        toggle.GetComponent<Toggle>().isOn = false;
    }

    public void SetVolumeMusic(float volume)
    {
        // The slider value is passed unchanged to the exposed MusicVolume parameter, so the
        // slider's range decides that parameter's range.
        musicMixer.SetFloat("MusicVolume", volume);
    }

    public void SetVolumeSFX(float volume)
    {
        sfxMixer.SetFloat("SFXVolume", volume);
    }

    public void SetFullscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;        
    }

    //Mute special settings
    public void MuteMusic(bool musicMuteActive)
    {
        // The toggle is true when sound is on. False mutes at -80, the floor of a Unity mixer's
        // volume attenuation, and disables the slider so it can't override the mute.
        if (!musicMuteActive)
        {
            musicMixer.SetFloat("MusicVolume", -80f);
            musicSlider.interactable = false;
        }

        if(musicMuteActive)
        {            
            // Applies the value the slider still holds, so unmuting returns to the volume that was
            // set before muting.
            musicMixer.SetFloat("MusicVolume", musicSlider.value);
            musicSlider.interactable = true;
        }
    }

    public void MuteSFX(bool sfxMuteActive)      
    {       
        if (!sfxMuteActive)
        {            
            sfxMixer.SetFloat("SFXVolume", -80f);
            sfxSlider.interactable = false;
        }

        if(sfxMuteActive)
        {            
            sfxMixer.SetFloat("SFXVolume", sfxSlider.value);
            sfxSlider.interactable = true;
        }
    }

    public void ReturnButton()
    {
        if (!reset)
        {
            // If Options was opened additively (GameMenuScript), the game scene is still active,
            // the saved name matches, and only Options is unloaded. If it was opened as a single
            // scene (StartMenuScript), the active scene is Options itself, so the saved scene is
            // loaded again.
            string lastScene = PlayerPrefs.GetString("lastLoadedScene");
            if (lastScene == SceneManager.GetActiveScene().name)
            {
                SceneManager.UnloadSceneAsync("Options");
            }
            else
            {
                SceneManager.LoadScene(lastScene);
            }
        }

        if (reset)
        {
            reset = false;
            SceneManager.LoadScene("start", LoadSceneMode.Single);
        }
    }


}
