/*
 * Runs a vehicle selection screen where the player steps through the entries in bikes and either
 * plays an owned vehicle or unlocks a locked one. The index p and the static count start at 0 and
 * move together, so count always names the shown entry. Entry 0 is free, and entries 1 to 3 are
 * owned once PlayerPrefs keys car1 to car3 hold 1. Each step shows either a price with the Buy
 * button or just the Play button. bikeselect compares the stored TotalScore with the price and
 * opens either the confirm canvas, where BUYCAR deducts the price and sets the flag, or the
 * not-enough-score canvas. From the not-enough-score canvas, a rewarded video can set the flag
 * through the ad SDK's completion event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class inappurchase : MonoBehaviour
{
    //objects
    public GameObject[] bikes;
    public Text score;
    public Text carprice;
    public Canvas buycar;
    public Canvas maincanvas;
    public Canvas notEnoughscr;
	
	 public Button buy;
    public Button play;
    

    /// <summary>
    /// Index of the entry now shown, 0 to 3, which every purchase method reads to know which car is
    /// meant; it is static, so it outlives this component and must be reset in Start.
    /// </summary>
    public static int count = 0;
    string car1;
    string car2;
    string car3;
	
	
	/// <summary>
	/// Ownership flags read from PlayerPrefs, where 1 means owned; GetInt returns 0 for a missing
	/// key, so every car starts unowned.
	/// </summary>
	int purchasedcar1;
    int purchasedcar2;
    int purchasedcar3;

    public AudioClip sound_touch;
	private AudioSource audio;
	
	private AudioClip defaultClip;
	
	/// <summary>
	/// Cached copy of the stored TotalScore that bikeselect compares against prices, so it is
	/// refreshed after every write to that key.
	/// </summary>
	int scorecount;
	
	/// <summary>
	/// p is the index of the visible entry in bikes and q the entry just left, which each step
	/// deactivates.
	/// </summary>
	int p=0;
	int q=0;

    void Start()
    {
        // Without this reset, a count left over from an earlier visit would disagree with p, which
        // always starts at 0 here.
        count = 0;
        audio = GetComponent<AudioSource>();
        audio.volume = 1;
        defaultClip = audio.clip;
        buy = buy.GetComponent<Button>();
        buycar = buycar.GetComponent<Canvas>();

        notEnoughscr = notEnoughscr.GetComponent<Canvas>();
        maincanvas = maincanvas.GetComponent<Canvas>();


        buycar.enabled = false;

        notEnoughscr.enabled = false;
        scorecount = PlayerPrefs.GetInt("TotalScore");
        score.text = scorecount.ToString();
        
        purchasedcar1 = PlayerPrefs.GetInt("car1");
        purchasedcar2 = PlayerPrefs.GetInt("car2");
        purchasedcar3 = PlayerPrefs.GetInt("car3");


        score.text = scorecount.ToString();

        // Hides the first four entries before showing only entry 0, so bikes needs at least four
        // elements or this throws.
        for (int j = 0; j < 4; j++)
        {
            bikes[j].SetActive(false);

        }
        // The subscription is removed in OnDestroy, so the static event stops calling this object
        // once the scene unloads.
        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
        bikes[0].SetActive(true);

        // Entry 0 needs no purchase, so the screen starts with no price and the Play button.
        carprice.text = string.Empty;
        play.gameObject.SetActive(true);
        buy.gameObject.SetActive(false);

    }

    void OnDestroy()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
    }

    void Update()
    {

        // Escape, which is also the Android back key, leaves for the main menu.
        if (Input.GetKey(KeyCode.Escape))
        {

            SceneManager.LoadScene("MainMenu");

        }
    }
	
	
	void Play_ButtonClickSound()
    {
        AudioSource.PlayClipAtPoint(sound_touch,transform.position);
    }
	 /// <summary>
	 /// Waits 0.1 s, then replays the AudioSource's original clip in a loop.
	 /// </summary>
	 IEnumerator waitSeconds()
{
    yield return new WaitForSeconds(0.1f);

      audio.clip = defaultClip;
    audio.loop = true;
    audio.Play();

}

    public void nextteam()
    {
 Play_ButtonClickSound();
        // Steps forward only while p is below 3, so p never goes past 3. Example: from p=2, p
        // becomes 3, q becomes 2 and count becomes 3; if car3 is unowned, the label shows 2500 and
        // Buy replaces Play.
        if (p < 3 || p == 0)
        {
            p++;
            q = p - 1;

            count++;


            // A flag of 0 shows the price and Buy, and a flag of 1 clears the price and shows
            // Play.
            if (count == 1 && purchasedcar1 == 0)
            {
                carprice.text = "1200";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);



            }

            else if (count == 1 && purchasedcar1 == 1)
            {

                carprice.text = string.Empty;
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }

             else if (count == 2 && purchasedcar2 == 0)
            {
                carprice.text = "1800";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
            }
            else if (count == 2 && purchasedcar2 == 1)
            {

                carprice.text = string.Empty;
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }

             else if (count == 3 && purchasedcar3 == 0)
            {
                carprice.text = "2500";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
            }
            else if (count == 3 && purchasedcar3 == 1)
            {

                carprice.text = string.Empty;
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }

            // Keeps exactly one entry visible by showing the new index and hiding the previous
            // one.
            bikes[p].SetActive(true);

            bikes[q].SetActive(false);





        }
    }


    public void backteam()
    {
Play_ButtonClickSound();
        

        // Stops at p=0. Example: from p=1, count drops to 0 and the free entry gets Play with no
        // price.
        if (p > 0)
        {
            p--;
            q = p + 1;

            count--;
            Debug.Log(count);
            if (count == 0)
            {
                carprice.text = string.Empty;
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }
            else if (count == 1 && purchasedcar1 == 0)
            {
                carprice.text = "1200";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
            }

            else if (count == 1 && purchasedcar1 == 1)
            {

                carprice.text = string.Empty;
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }

             else if (count == 2 && purchasedcar2 == 0)
            {
                carprice.text = "1800";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
            }
            else if (count == 2 && purchasedcar2 == 1)
            {

                carprice.text = string.Empty;
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }

             else if (count == 3 && purchasedcar3 == 0)
            {
                carprice.text = "2500";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
            }
            else if (count == 3 && purchasedcar3 == 1)
            {

                carprice.text = string.Empty;
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }


            bikes[p].SetActive(true);

            bikes[q].SetActive(false);
        }
    }

    public void bikeselect()
    {
		Play_ButtonClickSound();
        // Entry 0 only resets the buttons. For entries 1 to 3, the cached score must reach the
        // price to open the confirm canvas; for example, 1500 points opens it for entry 1 but not
        // for entry 2. Every other case shows the not-enough-score canvas.
        if (count == 0)
        {
           
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            
        }

        else if (count == 1 && scorecount >= 1200)
        {



            buycar.enabled = true;
            maincanvas.enabled = false;
        }

        else if (count == 2 && scorecount >= 1800)
        {
            buycar.enabled = true;
            maincanvas.enabled = false;
        }

        else if (count == 3 && scorecount >= 2500)
        {
            buycar.enabled = true;
            maincanvas.enabled = false;
        }

        else
        {
            notEnoughscr.enabled = true;
            maincanvas.enabled = false;
        }
    }

    /// <summary>
    /// Rereads TotalScore from PlayerPrefs and stores it minus the current entry's price; for
    /// example, 2000 points at count 2 leaves 200. It does not check the score itself, so it relies
    /// on bikeselect having opened the confirm canvas.
    /// </summary>
    public void BUYCAR()
    {
        Play_ButtonClickSound();
        scorecount = PlayerPrefs.GetInt("TotalScore");
        purchasedcar1 = PlayerPrefs.GetInt("car1");
        buycar.enabled = false;
        if (count == 1)
		{
			carprice.text = string.Empty;
			PlayerPrefs.SetInt("car1",1);
			purchasedcar1 = PlayerPrefs.GetInt("car1");
            // Writes the deduction first and then reads it back, so scorecount and the label match
            // the stored value.
            PlayerPrefs.SetInt("TotalScore", scorecount - 1200);
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();



            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);

            maincanvas.enabled = true;
		}
        if (count == 2)
		{
			carprice.text = string.Empty;
			PlayerPrefs.SetInt("car2",1);
			purchasedcar2 = PlayerPrefs.GetInt("car2");
            PlayerPrefs.SetInt("TotalScore", scorecount - 1800);
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();



            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);

            maincanvas.enabled = true;
		}
        if (count == 3)
		{
			carprice.text = string.Empty;
			PlayerPrefs.SetInt("car3",1);
			purchasedcar3= PlayerPrefs.GetInt("car3");
            PlayerPrefs.SetInt("TotalScore", scorecount - 2500);
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();



            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);

            maincanvas.enabled = true;

		}
    }
	
	/// <summary>
	/// Closes the confirm canvas and returns to the main canvas without saving anything.
	/// </summary>
	public void DNTBUYCAR() {
		Play_ButtonClickSound();
		buycar.enabled = false;
        maincanvas.enabled = true;
	}
    /// <summary>
    /// Completion handler for the ad SDK. It marks the current entry owned without changing
    /// TotalScore, closes both dialogs and restores the main canvas. It then requests another
    /// rewarded ad with the same argument watchVideo uses.
    /// </summary>
    public void onRewardedVideoCompleted()
    {
        scorecount = PlayerPrefs.GetInt("TotalScore");
        purchasedcar1 = PlayerPrefs.GetInt("car1");
        buycar.enabled = false;
        if (count == 1)
        {
            PlayerPrefs.SetInt("car1", 1);
            purchasedcar1 = PlayerPrefs.GetInt("car1");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();



            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
        }
        if (count == 2)
        {
            PlayerPrefs.SetInt("car2", 1);
            purchasedcar2 = PlayerPrefs.GetInt("car2");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();



            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
        }
        if (count == 3)
        {
            PlayerPrefs.SetInt("car3", 1);
            purchasedcar3 = PlayerPrefs.GetInt("car3");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();



            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);

        }
        notEnoughscr.enabled = false;
        maincanvas.enabled = true;
        ConsoliAds.Instance.LoadRewarded(3);
    }
    /// <summary>
    /// Reverse of the completion handler: it resets the current entry's flag to 0 and puts Buy back
    /// in place of Play, leaving TotalScore unchanged.
    /// </summary>
    public void ifVideoNotWatched()
    {
        scorecount = PlayerPrefs.GetInt("TotalScore");
        purchasedcar1 = PlayerPrefs.GetInt("car1");
        buycar.enabled = false;
        if (count == 1)
        {
            PlayerPrefs.SetInt("car1", 0);
            purchasedcar1 = PlayerPrefs.GetInt("car1");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();



            buy.gameObject.SetActive(true);
            play.gameObject.SetActive(false);
        }
        if (count == 2)
        {
            PlayerPrefs.SetInt("car2", 0);
            purchasedcar2 = PlayerPrefs.GetInt("car2");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();


            buy.gameObject.SetActive(true);
            play.gameObject.SetActive(false);
        }
        if (count == 3)
        {
            PlayerPrefs.SetInt("car3", 0);
            purchasedcar3 = PlayerPrefs.GetInt("car3");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();

            buy.gameObject.SetActive(true);
            play.gameObject.SetActive(false);

        }
        notEnoughscr.enabled = false;
        maincanvas.enabled = true;
    }
    /// <summary>
    /// The result of the ad comes back through the event subscribed in Start, not through this
    /// method.
    /// </summary>
    public void watchVideo()
    {
        Play_ButtonClickSound();
        ConsoliAds.Instance.LoadRewarded(3);
        ConsoliAds.Instance.ShowRewardedVideo(3);
    }
    /// <summary>
    /// Dismisses the not-enough-score canvas.
    /// </summary>
    public void OK()
    {
        Play_ButtonClickSound();
notEnoughscr.enabled = false;
        maincanvas.enabled = true;
    }
	
	/// <summary>
	/// Owned or free entries go on to level selection; the chosen index stays readable through the
	/// static count.
	/// </summary>
	public void playlevel()
    {
        Play_ButtonClickSound();
        SceneManager.LoadScene("LevelSelection");
    }
}
