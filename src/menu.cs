/*
 * Drives the main menu: it shows one panel at a time from count, one player model from move_value,
 * and enables level buttons from the saved "Lock" value that DadGame.Cleard writes. Each frame it
 * saves move_value as "player_value", which the level's DadGame reads to pick the player and
 * joystick. The second player (move_value 1) stays locked until buy500 spends 500 of the saved
 * "Score" and sets "unlock". Choosing a level with Levels and then LevelToLoading loads it four
 * seconds later, offset from the menu's own build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class menu : MonoBehaviour {

  
    public Button[] intractableBtn;
    public Button NextLevel;
    public GameObject[] counter;
    public GameObject[] players;
    public int count;
    public int  move_value;
    public int LeveltoLoad;
    public GameObject leftbtn;
    public GameObject rightbtn;
    public GameObject NextLevelButton;
    public GameObject soundOn;
    public GameObject SoundOff;
    public GameObject lockbtn;
    public GameObject not_enough_cash;
    public GameObject no_vedio_availbe;
    public GameObject buy;
    public AudioClip sound;
    public AudioSource music;
    public Text score;
   public static bool RewardShow;


    void Start()
    {
        buy.SetActive(false);
        no_vedio_availbe.SetActive(false);
        not_enough_cash.SetActive(false);
        lockbtn.SetActive(false);
        SoundOff.SetActive(false);

        // All level buttons start disabled; Update enables those the saved progress allows.
        for (int i = 0; i < intractableBtn.Length; i++) 
        {
            intractableBtn[i].interactable = false;
        }
        LeveltoLoad = 0;
        gameObject.AddComponent<AudioSource>();
        NextLevelButton.SetActive(false);
        Time.timeScale = 1;
        count = 0;
        move_value = 0;
        RewardShow = false;
        PlayerPrefs.SetInt("menu_reward", 0);

    }
	void Update ()
    {
        score.text = PlayerPrefs.GetInt("Score").ToString();

        // Without "unlock", selecting player 1 disables NextLevel and shows the buy and lock
        // buttons.
        if (PlayerPrefs.GetInt("unlock") != 1)
        {
            if (move_value == 1)
            {
                NextLevel.interactable = false;
                buy.SetActive(true);
                lockbtn.SetActive(true);
            }
            else
            {
                NextLevel.interactable = true;
                buy.SetActive(false);
                lockbtn.SetActive(false);
            }
        }
        else
        {
            NextLevel.interactable = true;
            buy.SetActive(false);
            lockbtn.SetActive(false);
        }

        for (int i = 0; i < intractableBtn.Length; i++)
        {
            // Button i opens when Lock is at least i + 1: a Lock of 2 enables buttons 0 and 1.
            // Buttons are only ever disabled in Start, never here.
            if(PlayerPrefs.GetInt("Lock") >= i + 1)
            {
                intractableBtn[i].interactable = true;
            }
        }

        PlayerPrefs.SetInt("player_value", move_value);
     
        for (int i = 0; i < counter.Length; i++)
        {
            if (i == count)
            {
                counter[i].SetActive(true);
            }
            else
            {
                counter[i].SetActive(false);

            }
        }
        for (int i = 0; i < players.Length; i++)
        {
            if (i == move_value)
            {
                players[i].SetActive(true);
            }
            else
            {
                players[i].SetActive(false);
            }
        }
        // While RewardShow stays true, a new 2-second Invoke is queued each frame; the first to
        // run hides the message and clears the flag.
        if (RewardShow == true)
        {
            no_vedio_availbe.SetActive(true);
            Invoke("OnCLiclvedio_button", 2);
        }
	}
    public void OnCLiclvedio_button()
    {
        no_vedio_availbe.SetActive(false);
        RewardShow = false;
    }
    public void RewardVideo()
    {
        // Same "Watch" limit as DadGame.RewardVideo, but from 4 on the no-video message shows for
        // 2 seconds.
        if (PlayerPrefs.GetInt("Watch") < 4)
        {
            AdsCallerManager.Instance.RewardedAdShowMultiple();

        }
        else
        {
            no_vedio_availbe.SetActive(true);
            Invoke("OnCLiclvedio_button", 2);
        }
    }
    public void buy500()
    {
        // Example: a Score of 600 drops to 100 and sets unlock; a Score of 400 only shows the
        // not-enough-cash message for 2 seconds.
        if (PlayerPrefs.GetInt("Score") >= 500)
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - 500);
            PlayerPrefs.SetInt("unlock", 1);
        }
        else
        {
            not_enough_cash.SetActive(true);
            Invoke("off", 2);
        }
    }
    void off()
    {
        not_enough_cash.SetActive(false);
    }

    

    public void menu_item(int value)
    {
        music.PlayOneShot(sound);
        count = value;
        // Opening panel 4 also requests the level-complete ad.
        if (count.Equals(4))
        {
            AdsCallerManager.Instance.LevelCompleteAdCall();
        }
    }

    public void exit()
    {
        music.PlayOneShot(sound);
        Application.Quit();
    }

    public void MoreGames(int Value)
    {
        // Values 0 to 4 each open an external page, with 0 and 1 opening the same one; other
        // values do nothing.
        if (Value.Equals(0))
        {
            Application.OpenURL("https://store.example/developer?id=Sample+Studio");
        }
        if (Value.Equals(1))
        {
            Application.OpenURL("https://store.example/developer?id=Sample+Studio");
        }
        if (Value.Equals(2))
        {
            Application.OpenURL("https://social.example/sample-studio");
        }
        if(Value.Equals(3))
        {
            Application.OpenURL("https://microblog.example/samplestudio");
        }
        if(Value.Equals(4))
        {
            Application.OpenURL("https://photos.example/samplestudio");
        }
    }


    public void soundonClick()
    {
        music.PlayOneShot(sound);
        SoundOff.SetActive(true);
        soundOn.SetActive(false);
        // Volume 0 mutes the music source, which also plays the click sound.
        music.volume = 0;
    }
    public void soundoFFClick()
    {
        music.PlayOneShot(sound);
        SoundOff.SetActive(false);
        soundOn.SetActive(true);
        music.volume = 1;
    }


    public void LevelToLoading()
    {
        music.PlayOneShot(sound);
        count = 3;
        // Panel 3 shows while the 4-second delay runs and the load ad is requested.
        Invoke("loading_level", 4);
        AdsCallerManager.Instance.LoadAdCall();
    }

   public void loading_level()
    {
        // LeveltoLoad is an offset from this scene: with the menu at build index 0, Levels(2)
        // loads build index 2.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + LeveltoLoad);
        PlayerPrefs.SetInt("menu_reward", 1);
    }

    public void Levels(int level_value)
    {
        music.PlayOneShot(sound);
        LeveltoLoad = level_value;
        NextLevelButton.SetActive(true);       
    }

    public void left()
    {
        music.PlayOneShot(sound);
        move_value--;
        // The arrow buttons limit selection to 0 and 1: reaching 0 hides left, and reaching 1
        // hides right.
        if (move_value <= 0)
        {
            leftbtn.SetActive(false);
            rightbtn.SetActive(true);
        }
    }
    public void right()
    {
        music.PlayOneShot(sound);
        move_value++;
        if (move_value >= 1)
        {
            leftbtn.SetActive(true);
            rightbtn.SetActive(false);
        }
    }
}
