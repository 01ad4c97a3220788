/*
 * Runs a level's in-game UI: it shows the player and joystick chosen by the saved "player_value",
 * counts the level timer down after skip_button shows the controls, and switches among the play,
 * pause, clear, fail and second-chance panels. The level scripts hide and restore the same play
 * screen, map and joystick and set the static offjoystick, which Update reads every frame to show
 * or hide the selected joystick. The first time the timer runs out, time freezes and the
 * second-chance panel opens; yesBtn adds 45 seconds and sets "GetChance" so a later expiry leads
 * to Failed. Cleard and Failed do their once-per-load work behind ClearCount and FailCount, which
 * Start resets to 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


/// <summary>
/// Unity adds a Button to the object when this component is attached.
/// </summary>
[RequireComponent(typeof(Button))]
public class DadGame : MonoBehaviour {


    public GameObject pause;
    public GameObject clear;
    public GameObject fail;
    public GameObject playscreen;
    public GameObject joystick;
    public GameObject touch;
    public GameObject diss;
    public GameObject map;
    public GameObject OtherChance;
    public GameObject joystick2;

    /// <summary>
    /// Seconds left; set in the Inspector and only counted down while stopTimer is 1.
    /// </summary>
    public float Timer;
    private float chancetimer;
    private int minutes;
    private int seconds;
    public Text TimerBar;
    public Text scoretxt;
    public int my_scene;
    public int count;
    public GameObject[] player_selected;
    public GameObject[] joystick_selected;
    public AudioClip soundBtn;
    public AudioSource music;
    private int ClearCount;
    private int FailCount;


    /// <summary>
    /// 1 runs the countdown and 0 holds it. Start sets 0, so each load counts only from
    /// skip_button.
    /// </summary>
    public static int stopTimer = 0;
    /// <summary>
    /// Static and shared with the level scripts: 1 lets Update show the selected joystick, and any
    /// other value hides it.
    /// </summary>
    public static int offjoystick;
    private bool disscontrols;


    /// <summary>
    /// Shows only the player and joystick whose index equals the saved "player_value"; an index
    /// outside the arrays hides all of them. Both arrays are indexed together, so joystick_selected
    /// needs at least as many entries as player_selected.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < player_selected.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("player_value"))
            {
                player_selected[i].SetActive(true);
                joystick_selected[i].SetActive(true);
               
            }
            else
            {
                player_selected[i].SetActive(false);
                joystick_selected[i].SetActive(false);
            }
        }
    }
    void Start()
    {
        offjoystick = 0;
        stopTimer = 0;
        ClearCount = 1;
        FailCount = 1;
        chancetimer = 45f;
        disscontrols = true;
        map.SetActive(false);
        diss.SetActive(true);
        count = 0;
        Time.timeScale = 1;
        my_scene = SceneManager.GetActiveScene().buildIndex;
        playscreen.SetActive(false);
        joystick.SetActive(false);
        joystick2.SetActive(false);
        touch.SetActive(false);
        pause.SetActive(false);
        clear.SetActive(false);
        fail.SetActive(false);
        OtherChance.SetActive(false);
        // Clearing this key gives each load of the scene one second chance.
        PlayerPrefs.DeleteKey("GetChance");
    }
    public void skip_button()
    {
        offjoystick = 1;
        Time.timeScale = 1;
        stopTimer = 1;
        touch.SetActive(true);
        diss.SetActive(false);
        map.SetActive(true);
        playscreen.SetActive(true);
        joystick.SetActive(true);
        joystick2.SetActive(true);
    }
    void Update()
    {
        scoretxt.text = PlayerPrefs.GetInt("Score").ToString();

        for (int i = 0; i < player_selected.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("player_value"))
            {
                player_selected[i].SetActive(true);
                // Start sets offjoystick to 0, so the joystick Awake showed is hidden from the
                // first frame until skip_button or Resume sets it to 1.
                if(offjoystick.Equals(1))
                {
                    joystick_selected[i].SetActive(true);
                }
                else
                {
                    joystick_selected[i].SetActive(false);
                }
               
            }
            else
            {
                player_selected[i].SetActive(false);
                joystick_selected[i].SetActive(false);
            }
        }
        if (stopTimer == 1)
        {
            Timer -= Time.deltaTime;

            // The cast applies before the division: a Timer of 125.7 becomes 125, giving minutes 2
            // and seconds 5, shown as "02:05".
            minutes = (int)Timer / 60;
            seconds = (int)Timer % 60;

            TimerBar.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            if (Timer < 0)
            {
                Timer = 0;
                // GetChance is 1 only after yesBtn, so the first expiry offers the chance and a
                // later one fails the level.
                if (PlayerPrefs.GetInt("GetChance")!=1)
                {
                    // A time scale of 0 also stops Timer from shrinking, since it is reduced by
                    // Time.deltaTime.
                    Time.timeScale = 0;
                    OtherChance.SetActive(true);
                    FindObjectOfType<DadGame>().playscreen.SetActive(false);
                }
                else
                {
                    Invoke("Failed", 2);
                }
            }
        }
    }
    public void yesBtn()
    {
        Time.timeScale = 1;
        Timer = chancetimer;
        OtherChance.SetActive(false);
        FindObjectOfType<DadGame>().playscreen.SetActive(true);
        PlayerPrefs.SetInt("GetChance", 1);
    }
    /// <summary>
    /// The rewarded ad is offered only while "Watch" is below 4. Otherwise the level fails after 1
    /// second of real time, which also passes while the second chance holds time at 0.
    /// </summary>
    public void RewardVideo()
    {
        if (PlayerPrefs.GetInt("Watch") < 4)
        {
            AdsCallerManager.Instance.RewardedAdShowMultiple();

        }
        else
            StartCoroutine(FailedAfter(1));
    }
    IEnumerator FailedAfter(float delay)
    {
        yield return new WaitForSecondsRealtime(delay);
        Failed();
    }
    public void instruction()
    {
        if (disscontrols == true)
        {
            diss.SetActive(true);
            disscontrols = false;
        }
       else if (disscontrols == false)
        {
            diss.SetActive(false);
            disscontrols = true;
        }
    }



    public void Paused()
    {
        music.PlayOneShot(soundBtn);
        Time.timeScale = 0;
        pause.SetActive(true);
        clear.SetActive(false);
        fail.SetActive(false);
        map.SetActive(false);
        diss.SetActive(false);
        playscreen.SetActive(false);
        joystick.SetActive(false);
        joystick2.SetActive(false);
        // Zero makes Update hide the selected joystick while paused; Resume sets it back to 1.
        offjoystick = 0;
        AdsCallerManager.Instance.PauseAdCall();
    }

    public void Resume()
    {
        music.PlayOneShot(soundBtn);
        pause.SetActive(false);
        Time.timeScale = 1;
        map.SetActive(true);
        playscreen.SetActive(true);
        joystick.SetActive(true);
        joystick2.SetActive(true);
        offjoystick = 1;
    }

    public void Restart()
    {
        music.PlayOneShot(soundBtn);
        SceneManager.LoadScene(my_scene);
        Time.timeScale = 1;

    }
    public void ResumeToMenu()
    {
        music.PlayOneShot(soundBtn);
        SceneManager.LoadScene("Menu");
        Time.timeScale = 1;
    }

    public void Failed()
    {
        pause.SetActive(false);
        clear.SetActive(false);
        fail.SetActive(true);
        map.SetActive(false);
        OtherChance.SetActive(false);
        Time.timeScale = 0;
        // FailCount limits the fail ad to the first call per load; the panel and the time freeze
        // still apply on every call.
        if (FailCount == 1)
        {
            FailCount = 0;
            AdsCallerManager.Instance.LevelFailedAdCall();
        }
    }

    
    public void Cleard()
    {
        pause.SetActive(false);
        clear.SetActive(true);
        fail.SetActive(false);
        map.SetActive(false);
        // Score gains 100 and Lock takes this scene's build index only once per load, however
        // often Cleard is called; the menu reads Lock to enable level buttons.
        if (ClearCount == 1)
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 100);
            PlayerPrefs.SetInt("Lock", SceneManager.GetActiveScene().buildIndex);
            ClearCount = 0;
            print("add");
            AdsCallerManager.Instance.LevelCompleteAdCall();
        }
    }
    public void Next()
    {
        // Loads the scene right after this one in build order.
        SceneManager.LoadScene(my_scene + 1);
    }
}
