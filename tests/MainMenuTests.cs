/*
 * Checks the main menu through the host: its start-up settings, the rate and exit prompts, which
 * disable the four menu buttons while open, the store links, the sound toggle and sharing. Screen,
 * time, volume and quit state are static, so they carry over from one test to the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameRun
{
    static readonly string[] buttons = { "playbtn", "morebtn", "ratebtn", "exitbtn" };

    bool ButtonsEnabled() { return buttons.All(Enabled); }
    /// <summary>
    /// This is not the negation of ButtonsEnabled: every button must be disabled, so a mixed state
    /// fails both checks.
    /// </summary>
    bool ButtonsDisabled() { return !buttons.Any(Enabled); }

    [Fact]
    public void StartHidesThePromptsInLandscapeAndInitialisesTheAdSdk()
    {
        // Setting portrait and a time scale of 0 beforehand shows that the menu's own Start sets
        // landscape and a scale of 1.
        Screen.orientation = ScreenOrientation.Portrait;
        Time.timeScale = 0;
        Start("");
        Assert.False(Enabled("exitwind"));
        Assert.False(Enabled("ratewind"));
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("ConsoliAds initialized", output.ToString());
    }

    [Fact]
    public void PlayLoadsTheVehiclePicker()
    {
        Start("");
        Frames("play");
        Assert.Equal("InAppPurchase", host.sceneName);
    }

    [Fact]
    public void RatePromptOpensOnEscapeRatesAndGoesOnToExitOrBack()
    {
        Start("");
        // Escape opens the rate prompt first; later moves on to the exit prompt, and back closes
        // both and enables the buttons again.
        Frames("Escape");
        Assert.True(Enabled("ratewind"));
        Assert.True(ButtonsDisabled());
        Frames("rateUrl");
        Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.example.tiger.sim", output.ToString());
        Frames("later");
        Assert.False(Enabled("ratewind"));
        Assert.True(Enabled("exitwind"));
        Frames("back");
        Assert.False(Enabled("ratewind") || Enabled("exitwind"));
        Assert.True(ButtonsEnabled());
    }

    [Fact]
    public void MoreGamesOpensTheDevelopersPage()
    {
        Start("");
        Frames("moregames");
        Assert.Contains("Opening https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
    }

    [Fact]
    public void ExitPromptClosesOnNoAndQuitsOnYes()
    {
        Start("");
        Frames("exit");
        Assert.True(Enabled("exitwind"));
        Assert.True(ButtonsDisabled());
        Frames("Nopressed");
        Assert.False(Enabled("exitwind"));
        Assert.True(ButtonsEnabled());
        Assert.False(Application.quitting);
        Frames("exit", "yespressed");
        Assert.True(Application.quitting);
        // The flag is cleared because it is static and the host's loop stops reading lines once it
        // is set.
        Application.quitting = false;
    }

    [Fact]
    public void SoundToggleMutesAndUnmutesWithItsSprite()
    {
        Start("");
        // The sprites come from Resources.Load, which returns null unless files named on and off
        // sit in the Resources folder beside the test binary.
        Frames("triggerAudio");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("off", Find("volumeBtn").GetComponent<Image>().sprite.name);
        Frames("triggerAudio");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("on", Find("volumeBtn").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ShareStartsAPlainTextSendIntent()
    {
        Start("");
        Frames("shareText");
        Assert.Contains("currentActivity.startActivity(android.content.Intent {setAction(android.content.Intent.ACTION_SEND), setType(text/plain), putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.tiger.sim)})", output.ToString());
    }
}
