/*
 * Drives the main menu. Start fixes landscape orientation, sets Time.timeScale to 1 so time runs
 * normally, hides the exit and rate dialogs and initializes the ad SDK. Opening a dialog disables
 * the four menu buttons, and back or Nopressed re-enables them. A mute toggle switches the global
 * listener volume and swaps the toggle button's sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour
{
    public Canvas exitwind;
    public Canvas ratewind;

    public Button playbtn;
    public Button morebtn;
    public Button ratebtn;
    public Button exitbtn;
	public Button volumeBtn;

    public AudioClip sound_touch;
	private AudioSource audio;
	
	private AudioClip defaultClip;

    void Start()
    {

        audio = GetComponent<AudioSource>();
        audio.volume = 1;
        defaultClip = audio.clip;
        //load canvas
        exitwind = exitwind.GetComponent<Canvas>();
        ratewind = ratewind.GetComponent<Canvas>();


        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Time.timeScale = 1f;

        //load buttons
        volumeBtn = volumeBtn.GetComponent<Button>();
        playbtn = playbtn.GetComponent<Button>();
        morebtn = morebtn.GetComponent<Button>();
        ratebtn = ratebtn.GetComponent<Button>();
        exitbtn = exitbtn.GetComponent<Button>();
		//loaded buttons


        //canvas
        exitwind.enabled = false;
        ratewind.enabled = false;


        // Initializes the same ConsoliAds.Instance that the purchase scene later uses to load and
        // show rewarded videos.
        ConsoliAds.Instance.initialize(true);
    }

    void Play_ButtonClickSound()
    {
        AudioSource.PlayClipAtPoint(sound_touch,transform.position);
    }
	 
IEnumerator waitSeconds()
{
    yield return new WaitForSeconds(0.1f);

     audio.clip = defaultClip;
    audio.loop = true;
    audio.Play();

}
    public void triggerAudio()
    {


        // Any volume above 0 counts as on, so a partial volume mutes. The sprites are loaded by
        // name from a Resources folder on every toggle.
        if (AudioListener.volume > 0)
        {
            AudioListener.volume = 0;

            volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("off");

        }
        else
        {
            AudioListener.volume = 1;
            volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
        }

    }

    public void play()
    {
Play_ButtonClickSound();
        SceneManager.LoadScene("InAppPurchase");

    }

    /// <summary>
    /// Disabling a Button component stops it from taking clicks while it stays visible; the exit
    /// dialog is hidden so only one dialog is open.
    /// </summary>
    public void ratewind1()
    {
        ratewind.enabled = true;


        exitwind.enabled = false;
        playbtn.enabled = false;
        exitbtn.enabled = false;
        ratebtn.enabled = false;
        morebtn.enabled = false;


    }
    public void rateUrl()
    {
        Play_ButtonClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tiger.sim");
    }
    public void moregames()
    {
		Play_ButtonClickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void exit()
    {
Play_ButtonClickSound();
        exitwind.enabled = true;

        playbtn.enabled = false;
        exitbtn.enabled = false;
        ratebtn.enabled = false;
        morebtn.enabled = false;

    }

    /// <summary>
    /// Application.Quit has no effect in the editor, only in a built player.
    /// </summary>
    public void yespressed()
    {

		Play_ButtonClickSound();
        Application.Quit();

    }

    public void Nopressed()
    {
		Play_ButtonClickSound();

        exitwind.enabled = false;


        playbtn.enabled = true;
        exitbtn.enabled = true;
        ratebtn.enabled = true;
        morebtn.enabled = true;





    }
    /// <summary>
    /// Closes both dialogs and re-enables the buttons, so it works from either dialog.
    /// </summary>
    public void back()
    {
		Play_ButtonClickSound();
        exitwind.enabled = false;
        ratewind.enabled = false;

        playbtn.enabled = true;
        exitbtn.enabled = true;
        ratebtn.enabled = true;
        morebtn.enabled = true;
    }
    /// <summary>
    /// Switches from the rate dialog to the exit dialog with the menu buttons still disabled; they
    /// come back only through Nopressed or back.
    /// </summary>
    public void later()
    {
		Play_ButtonClickSound();
        ratewind.enabled = false;
        exitwind.enabled = true;
    }

    void Update()
    {
        // GetKeyUp fires once per release, so holding Escape opens the rate dialog once instead of
        // every frame.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ratewind1();
        }
    }


}
