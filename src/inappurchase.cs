/*
 * Runs a character shop. One entry of the Player array is shown at a time, nexttextures and
 * bcktextures step the index, and the matching price appears with either a buy or a play button.
 * Each character's state is a PlayerPrefs int stored under its object name, where 1 shows play and
 * 0 shows buy. Coins live in "Totalscore", which Update re-reads every frame so the display
 * follows any change. Buying with too few coins opens a video panel, and a completed video adds
 * 1000 coins through the event subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class inappurchase : MonoBehaviour
{
    public GameObject buyy;
    public static int count = 0;
    public GameObject[] otherThings;
    public GameObject playbtn;
    public GameObject[] Player;
    public Text scoretxt;

    public int[] Playerprices;              //An int array so when scrolling you are presented with the corresponding price for each item
    public Text Playerprice;                //Text that displays how much does the shop item cost
    public int textureNo;
    private string setTexture;
    private int scorecount;
    public Transform to;
    public Transform from;
    public Transform cam;
    public static int set;

    public GameObject watchVideoPanel;

    // Use this for initialization
    void Start()
    { 

        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;

        buyy.SetActive(false);    //deactivate the buy button
        watchVideoPanel.SetActive(false);

        scorecount = PlayerPrefs.GetInt("Totalscore");
        scorecount = PlayerPrefs.GetInt("Totalscore");
        scoretxt.text = scorecount.ToString();
        count = 0;
        textureNo = 0;				//set our index to first value in the array
        Player[textureNo].SetActive(true);
        // Index 0 is written as 1 on every start, so the first character always shows play and
        // never needs buying.
        PlayerPrefs.SetInt(Player[textureNo].name, 1);
        playbtn.SetActive(true);
        Player[textureNo].GetComponent<Animator>().SetTrigger("Trigger");
    }

    void OnDestroy()
    {
        // The event is static: a shop left subscribed would get every later reward too.
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
    }

    // Update is called once per frame
    void Update()
    {

        scorecount = PlayerPrefs.GetInt("Totalscore");
        scoretxt.text = scorecount.ToString();
        // The shown index is saved every frame under "setTexture", so the one on screen when the
        // scene changes is the one stored.
        PlayerPrefs.SetInt("setTexture", textureNo);
        PlayerPrefs.GetInt("setTexture");
        if (textureNo == 0)
        {
            // With so small a Slerp factor, the camera takes almost exactly from's rotation.
            // Because from is set on the next line, the camera shows the value written the
            // previous frame. Indices 0 to 3 map to yaw 0, 90, 180 and 270 degrees.
            cam.transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, 0.000005f);
            from.transform.rotation = Quaternion.Euler(new Vector3(5.762f, 0, 0));
        }
        if (textureNo == 1)
        {
            cam.transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, 0.000005f);
            from.transform.rotation = Quaternion.Euler(new Vector3(5.672f, 90, 0));
        }
         
        if (textureNo == 2)
        {
            cam.transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, 0.00005f);
            from.transform.rotation = Quaternion.Euler(new Vector3(5.672f, 180, 0));
        }
        if (textureNo == 3)
        {
            cam.transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, 0.00005f);
            from.transform.rotation = Quaternion.Euler(new Vector3(5.762f, 270, 0));
        }
        // The first extra object is hidden only at index 0 and the second only at index 3, so each
        // disappears at its own end of the range.
        if(textureNo==0)
        {
            otherThings[0].SetActive(false);
        } else
        {
            otherThings[0].SetActive(true);
        }
        if(textureNo==3)
        {
            otherThings[1].SetActive(false);
        } else
        {
            otherThings[1].SetActive(true);
        }

    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
    }

    public void nexttextures()
    {

        if (textureNo < 4)
        {

            textureNo++;
            Player[textureNo].SetActive(true);
            Playerprice.text = Playerprices[textureNo].ToString();
            Player[textureNo - 1].SetActive(false);

            // Both checks read the same key. A value of 0 (never bought, or unset) shows buy and
            // hides play, and 1 does the reverse.
            if (PlayerPrefs.GetInt(Player[textureNo].name) == 0)
            {
                buyy.SetActive(true);
                playbtn.SetActive(false);
            }
            if (PlayerPrefs.GetInt(Player[textureNo].name) == 1)
            {
                buyy.SetActive(false);

                playbtn.SetActive(true);
            }
            Player[textureNo].GetComponent<Animator>().SetInteger("Attack", textureNo);
            Player[textureNo].GetComponent<Animator>().SetTrigger("Trigger");
        }
    }

    public void bcktextures()
    {


        if (textureNo > 0)
        {
            textureNo--;
            Player[textureNo].SetActive(true);
            Playerprice.text = Playerprices[textureNo].ToString();
            Player[textureNo + 1].SetActive(false);
            if (PlayerPrefs.GetInt(Player[textureNo].name) == 0)
            {
                buyy.SetActive(true);
                playbtn.SetActive(false);
            }
            if (PlayerPrefs.GetInt(Player[textureNo].name) == 1)
            {
                buyy.SetActive(false);

                playbtn.SetActive(true);
            }

            Player[textureNo].GetComponent<Animator>().SetInteger("Attack", textureNo);
            Player[textureNo].GetComponent<Animator>().SetTrigger("Trigger");

        }
    }

    /// <summary>
    /// Marks the current character with 1 and deducts its price without checking the balance;
    /// openbuyy checks before calling it. For example, 1500 coins and a price of 1000 leave 500
    /// saved.
    /// </summary>
    public void buy()
    {

        playbtn.SetActive(true);
        buyy.SetActive(false);

        PlayerPrefs.SetInt(Player[textureNo].name, 1);
        scorecount = scorecount - Playerprices[textureNo];
        PlayerPrefs.SetInt("Totalscore", scorecount);


    }
    public void play()
    {
        Application.LoadLevel("LevelSelect");

    }

    public void openbuyy()
    {
        if (scorecount >= Playerprices[textureNo])
        {
            buy();
        }
        else
        {
            // Otherwise the video offer opens and every extra object is hidden behind it. close,
            // NowatchVideo, ifVideoNotWatched and a completed video each turn them back on.
            watchVideoPanel.SetActive(true);
            for (int a = 0; a < otherThings.Length; a++)
            {
                otherThings[a].SetActive(false);
            }
        }
    }

    public void close()
    {
        watchVideoPanel.SetActive(false);
        buyy.SetActive(true);
        playbtn.SetActive(false);
        for (int a = 0; a < otherThings.Length; a++)
        {
            otherThings[a].SetActive(true);
        }
    }


    //------------- FOR ADS ------------

    public void getCoins()
    {

        watchVideoPanel.SetActive(true);
    }

    public void ifVideoNotWatched()
    {
        buyy.SetActive(true);
        playbtn.SetActive(false);
        for (int a = 0; a < otherThings.Length; a++)
        {
            otherThings[a].SetActive(true);
        }
    }

    public void watchVideo()
    {
        // Loads and shows at once with the same argument. The reward arrives later through
        // onRewardedVideoCompleted.
        ConsoliAds.Instance.LoadRewarded(3);
        ConsoliAds.Instance.ShowRewardedVideo(3);
    }

    /// <summary>
    /// Reads the stored total rather than the field, so coins saved elsewhere are kept, then adds
    /// 1000 and saves. The buy button returns so the player can try again, and LoadRewarded is
    /// called with the same 3 used by watchVideo for the next offer.
    /// </summary>
    public void onRewardedVideoCompleted()
    {
        buyy.SetActive(true);
        playbtn.SetActive(false);
        watchVideoPanel.SetActive(false);
        scorecount = PlayerPrefs.GetInt("Totalscore");
        scorecount = scorecount + 1000;
        PlayerPrefs.SetInt("Totalscore", scorecount);
        for (int a = 0; a < otherThings.Length; a++)
        {
            otherThings[a].SetActive(true);
        }
        ConsoliAds.Instance.LoadRewarded(3);
    }

    public void NowatchVideo()
    {
        watchVideoPanel.SetActive(false);
        buyy.SetActive(true);
        playbtn.SetActive(false);
        for (int a = 0; a < otherThings.Length; a++)
        {
            otherThings[a].SetActive(true);
        }
    }
}
