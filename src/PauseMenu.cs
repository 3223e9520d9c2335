/*
 * Drives the pause overlay and in-race options for a Unity driving scene. Start finds the
 * Player-tagged car and its CarDrifting component, reapplies the saved control type and finds the
 * Music-tagged audio source. Each frame, Update toggles pauseOn on Escape. From that flag, which
 * the UI buttons also set, it swaps between the RCC and pause canvases and sets Time.timeScale to
 * 0 or 1. Restart and ReturnMenu restore time scale, credit earned money when a DriftArena run has
 * ended, show the loading screen and load a scene. Control writes steering flags into the shared
 * RCC settings, updates the button sprites and saves the choice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour {
    public Canvas pauseCanvas;
    public Canvas RCCCanvas;

    public GameObject gear, handbrake;

    GameObject playerCar;
    CarDrifting driftingScript;

    public bool pauseOn;
    bool isGameOver;

    public GameObject loadingScreen;

    public Toggle musicToggle, soundToggle;

    public AudioSource music;

    #region Tilt Variables
    /// <summary>
    /// Returns RCC_Settings.Instance on every access, so Control changes the same settings object
    /// that other code reading that instance sees.
    /// </summary>
    RCC_Settings RCCSettings
    {
        get
        {
            return RCC_Settings.Instance;
        }
    }
    public Button tiltControl, steeringWheelControl, buttonControl;
    /// <summary>
    /// Control reads indexes 0 through 5, so this array needs at least six sprites.
    /// </summary>
    public Sprite[] controlSprites;
    #endregion

    void Start()
    {
        pauseOn = false;

        playerCar = GameObject.FindGameObjectWithTag("Player");
        driftingScript = playerCar.GetComponent<CarDrifting>();

        // With no saved value, Control matches no branch, so steering flags and sprites stay as
        // they are.
        Control(PlayerPrefs.GetString("ControlType"));

        if (Application.loadedLevelName == "DriftArena")
        {
            gear.SetActive(false);
            // In DriftArena the gear control is hidden and the handbrake moves to the gear's
            // screen position.
            handbrake.transform.position = gear.transform.position;
        }
        music = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
    }

    void Update()
    {
        //Pause Button
        if (Input.GetKeyDown(KeyCode.Escape))
            pauseOn = !pauseOn;

        // Refreshed every frame so Restart and ReturnMenu know whether the run ended.
        isGameOver = playerCar.GetComponent<CarDrifting>().isGameOver;

        // Runs every frame, so the canvases and time scale always follow pauseOn, whether Escape
        // or a button set it.
        if (pauseOn)
        {
            RCCCanvas.gameObject.SetActive(false);
            pauseCanvas.gameObject.SetActive(true);
            // Update keeps running at time scale 0 because it is called per frame, so Escape can
            // still unpause.
            Time.timeScale = 0;
        }

        else if (!pauseOn)
        {
            Time.timeScale = 1;
            RCCCanvas.gameObject.SetActive(true);
            pauseCanvas.gameObject.SetActive(false);

            if (Application.loadedLevelName == "DriftArena")
            {
                // Called on every unpaused frame in DriftArena, not only when leaving pause.
                playerCar.GetComponent<CarDrifting>().GetLanguage();
            }
        }
    }

    //Music Settings
    public void Music()
    {
        // A checked toggle pauses the music and an unchecked one plays it.
        if (musicToggle.isOn)
            music.Pause();
        else
            music.Play();
    }

    //Sound Settings
    public void Sound()
    {
        // AudioListener.pause affects all audio heard through the listener.
        if (soundToggle.isOn)
            AudioListener.pause = true;
        else
            AudioListener.pause = false;
    }

    public void PauseButton()
    {
        //Pause Button
        pauseOn = true;
    }

    public void Resume()
    {
        //Resume Button
        pauseOn = false;

        ReklamScript.InsterstitialGoster();

        if (Application.loadedLevelName == "DriftArena")
        {
            playerCar.GetComponent<CarDrifting>().GetLanguage();
        }
    }

    public void Restart()
    {
        //You have to set the time scale back to 1,
        //otherwise, new level will be paused.
        Time.timeScale = 1f;

        if (Application.loadedLevelName == "DriftArena" && isGameOver)
        {
            // Earnings are rounded up before being added, so 12.1 earned adds 13.
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + Mathf.CeilToInt((float)driftingScript.earnedMoney));
        }

        loadingScreen.SetActive(true);
        pauseOn = false;
        isGameOver = false;

        // Reloads the scene that is currently loaded, by its name.
        SceneManager.LoadScene(Application.loadedLevelName);
    }

    public void ReturnMenu()
    {
        //You have to set the time scale back to 1,
        //otherwise, new level will be paused.
        Time.timeScale = 1f;

        if (Application.loadedLevelName == "DriftArena" && isGameOver)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + Mathf.CeilToInt((float)driftingScript.earnedMoney));
        }

        //Enables the loading screen when going to main menu
        loadingScreen.SetActive(true);
        pauseOn = false;
        isGameOver = false;

        ReklamScript.InsterstitialGoster();
        ReklamScript.BannerGizle();

        // Single mode unloads the current scene before Garage opens.
        SceneManager.LoadScene("Garage", LoadSceneMode.Single);
    }

    public void Advertisement()
    {
        Application.OpenURL("https://play.google.com/");
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Facebook()
    {
        Application.OpenURL("https://www.facebook.com/");
    }

    public void Control(string controlType)
    {
        // Each branch sets both flags, and Buttons turns both off. Following the sprite comments,
        // indexes 1, 3 and 5 are the dark tilt, wheel and button sprites, and 0, 2 and 4 are the
        // light ones.
        if (controlType == "Steering Wheel")
        {
            RCCSettings.useAccelerometerForSteering = false;
            RCCSettings.useSteeringWheelForSteering = true;

            steeringWheelControl.image.sprite = controlSprites[3];   //Sets the dark button sprite
            tiltControl.image.sprite = controlSprites[0];          //Sets the light button sprite
            buttonControl.image.sprite = controlSprites[4];

            ReklamScript.InsterstitialGoster();
        }

        else if (controlType == "Buttons")
        {
            RCCSettings.useAccelerometerForSteering = false;
            RCCSettings.useSteeringWheelForSteering = false;

            buttonControl.image.sprite = controlSprites[5];            //Sets the dark button sprite
            steeringWheelControl.image.sprite = controlSprites[2];  //Sets the light button sprite
            tiltControl.image.sprite = controlSprites[0];
        }

        else if (controlType == "Tilt")
        {
            RCCSettings.useAccelerometerForSteering = true;
            RCCSettings.useSteeringWheelForSteering = false;

            tiltControl.image.sprite = controlSprites[1];           //Sets the dark button sprite
            steeringWheelControl.image.sprite = controlSprites[2];  //Sets the light button sprite
            buttonControl.image.sprite = controlSprites[4];
        }

        // Any string is saved, even one that matched no branch, and the next Start passes it back
        // in.
        PlayerPrefs.SetString("ControlType", controlType);
    }

}
