/*
 * Drives the level-select screen, the instructions text and the banner ad. Saved PlayerPrefs set
 * up the progress. Host's button list, clicks and key set act as the player. Style reads a
 * clicked-on button's style name, which is how a button's state shows.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// First throws if no button has this text, which fails the test.
    /// </summary>
    static string Style(string text) => Host.buttons.First(b => b.text == text).style.name;

    [Fact]
    public void LevelSelectShowsProgressAndPlaysAnOpenLevel()
    {
        PlayerPrefs.SetInt("Completed Level 1", 1);
        PlayerPrefs.SetInt("Level1Stars", 2);
        PlayerPrefs.SetInt("CurrentLevel", 2);
        LevelSelect select = Scenes.LevelSelect();
        Host.Frame();
        // Every button other than the arrows is a level, thirty in all.
        Assert.Equal(30, Host.buttons.Count(b => b.style != select.navBtnStyle));
        // Style names carry the state: level 1 is completed with two stars, level 2 is open, level
        // 3 is locked.
        Assert.Equal(new[] { "green, two stars", "green", "red" }, new[] { Style("1"), Style("2"), Style("3") });
        AudioSource click = select.GetComponent<AudioSource>();
        Host.Click("2");
        Host.Frame();
        Assert.Equal(select.buttonSound, click.lastPlayed);
        Assert.Equal("Level 2", Application.loadedLevelName);
    }

    [Fact]
    public void LockedLevelsDoNothingAndEscapeGoesToTheMainMenu()
    {
        LevelSelect select = Scenes.LevelSelect();
        Host.Frame();
        // With no saved progress the current level starts at 1, so level 2 is locked.
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Host.Click("2");
        Host.Run(0.2f);
        // Even after 0.2 s a locked level plays no sound and loads nothing.
        Assert.Equal(0, select.GetComponent<AudioSource>().plays);
        Assert.Null(Application.loadedLevelName);
        Host.keys.Add(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("Main Menu", Application.loadedLevelName);
    }

    [Fact]
    public void ArrowsSlideOnePagePerClickWithinThreePages()
    {
        LevelSelect select = Scenes.LevelSelect();
        Host.Frame();
        // The first page has no left arrow.
        Assert.DoesNotContain(Host.buttons, b => b.text == "←");
        Host.Click("→");
        Host.Run(0.3f);
        // Each slide moves one 720-unit page and finishes within 0.3 s.
        Assert.Equal(-720, select.guiOffset);
        Host.Click("→");
        Host.Run(0.3f);
        Assert.Equal(-1440, select.guiOffset);
        // Two pages along, at -1440, the right arrow disappears, so there are three pages.
        Assert.DoesNotContain(Host.buttons, b => b.text == "→");
        Host.Click("←");
        Host.Run(0.3f);
        Assert.Equal(-720, select.guiOffset);
    }

    [Fact]
    public void InstructionsFadeTheirMessagesInAndOutInTurn()
    {
        GameObject text = Scenes.Make("Instructions", typeof(GUIText), typeof(Instructions), typeof(FixFontSize));
        text.GetComponent<Instructions>().messages = new[] { "Tilt", "Roll" };
        GUIText guiText = text.GetComponent<GUIText>();
        Host.Run(0.52f);
        Assert.Equal("Tilt", guiText.text);
        // 0.52 s into the fade-in, the alpha is about half.
        Assert.Equal(0.5f, guiText.material.color.a, 1);
        Assert.Equal(40, guiText.fontSize);
        Host.Run(1.5f);
        Assert.Equal(1, guiText.material.color.a, 1);
        // At 6.02 s the second message is showing, and at 11.52 s the cycle has returned to the
        // first.
        Host.Run(4);
        Assert.Equal("Roll", guiText.text);
        Host.Run(5.5f);
        Assert.Equal("Tilt", guiText.text);
    }

    [Fact]
    public void ReverseControlChangesTheFirstLevelsWording()
    {
        // Preference 2 is the reverse control named by the test.
        PlayerPrefs.SetInt("ControlPreference", 2);
        GameObject text = Scenes.Make("Instructions", typeof(GUIText), typeof(InstructionsForLevel1));
        text.GetComponent<InstructionsForLevel1>().messages = new[] { "Tilt", "Roll", "Goal" };
        Host.Frame();
        Assert.StartsWith("Touch anywhere", text.GetComponent<GUIText>().text);
        Assert.Equal(36, text.GetComponent<GUIText>().fontSize);
    }

    [Fact]
    public void TheBannerShowsAtTheBottomHidesAndGoesWithItsObject()
    {
        GameObject ads = Scenes.Make("Ads", typeof(Advertisement));
        Host.Frame();
        Assert.Equal(("shown", AdPosition.Bottom), (BannerView.last.state, BannerView.last.position));
        ads.SendMessage("HideBannerAd");
        // Hiding takes effect at once, without a frame.
        Assert.Equal("hidden", BannerView.last.state);
        Object.Destroy(ads);
        // Destroy is deferred to the end of the frame, so the banner is only destroyed after the
        // frame runs.
        Host.Frame();
        Assert.Equal("destroyed", BannerView.last.state);
    }
}
