/*
 * Main menu controller. It shows the bonus, rating and exit panels, loads the shop scene, and
 * opens store pages. It also toggles global audio through AudioListener.volume, which is mirrored
 * in a static flag and two icons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour 
{

    public static bool sound = true;

   public GameObject RateUsPanel;
    public GameObject ExitPanel;
    public GameObject BonusPanel;
    public GameObject soundOn;
    public GameObject soundOff;


    // Use this for initialization
    void Start()
    {
        // The static flag outlives scene loads, so each time the menu starts it follows the volume,
        // which outlives them too, and the icons follow the flag.
        sound = AudioListener.volume > 0;
        soundOn.SetActive(sound);
        soundOff.SetActive(!sound);
        Time.timeScale = 1;

    }

    // Update is called once per frame
    void Update() 
    {

    }

    public void prePlay()
    {
        BonusPanel.SetActive(true);
    }

    public void Play()
    {
        SceneManager.LoadScene("InApp"); 
    }

    /// <summary>
    /// Exiting always passes through the rating check, so the rating prompt comes before the exit
    /// dialog until the player has rated.
    /// </summary>
    public void Exit()
    {
       
        RateUs();
    }

    public void RateUs()
    {
        // A missing key reads as 0, so the prompt shows until RateNow stores 1. RateLater leaves
        // the key as it is, so the prompt returns on the next exit.
        if(PlayerPrefs.GetInt("rate")==0)
        {
			RateUsPanel.SetActive (true);
        }
        else{
			ExitPanel.SetActive (true);
        }
    }

    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void RateNow()
    {
		RateUsPanel.SetActive (false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorletor.ultimate.gorilla");
        PlayerPrefs.SetInt("rate", 1);
    }

	public void RateLater()
	{
		RateUsPanel.SetActive (false);
		ExitPanel.SetActive (true);
	}



    public void ExitYes()
    {
	  ExitPanel.SetActive (false);
		Application.Quit ();
    }

    public void ExitNo()
    {
      ExitPanel.SetActive (false);
	}

    public void WatchVideo()
    {
    }

   
        public void SoundToggle()
    {

        // Volume is switched between 0 and 1 only. The icons and the static flag are updated
        // together, so Start's volume check and the icons agree.
        if (sound == true)
        {
            print("Off");
            AudioListener.volume = 0;
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            sound = false;
        }
        else
        {
            print("On");
            AudioListener.volume = 1;
            soundOff.SetActive(false);
            soundOn.SetActive(true);
            sound = true;
        }
    }

}
