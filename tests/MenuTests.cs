/*
 * Checks the main menu: the sound button follows the saved setting and toggles it, rate us opens
 * the store page, and play shows a loading screen and then the gun panel. The native ad request is
 * made only while online. The base class saves the sound as off, so each test opens muted.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// The button's sprite name is how the tests read the sound state shown to the player.
    /// </summary>
    static string SoundSprite => GameObject.Find("BtnSound").GetComponent<Image>().sprite.name;

    [Fact]
    public void the_menu_opens_with_the_saved_sound_setting()
    {
        Do("wait 0.1");
        Assert.True(Shown("Main_ADS"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("OffAudio", SoundSprite);

        // Saving sound on and starting over shows the menu reading the saved value at start.
        PlayerPrefs.SetInt(GameManager.GameAUDIO_, 1);
        Host.Start();
        Do("wait 0.1");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("OnAudio", SoundSprite);
    }

    [Fact]
    public void the_sound_toggle_flips_volume_sprite_and_setting()
    {
        // One click flips the volume, the sprite and the saved value together; a second click
        // flips them back.
        Do("wait 0.1", "OnClickAudioToggle");
        Assert.Equal((1f, "OnAudio", 1), (AudioListener.volume, SoundSprite, PlayerPrefs.GetInt(GameManager.GameAUDIO_)));
        Do("OnClickAudioToggle");
        Assert.Equal((0f, "OffAudio", 0), (AudioListener.volume, SoundSprite, PlayerPrefs.GetInt(GameManager.GameAUDIO_)));
    }

    [Fact]
    public void rate_us_opens_the_store_page()
    {
        Do("wait 0.1", "OnClickRateUs");
        Assert.Contains("OpenURL market://details?id=" + GameManager.DeerGames, Printed);
    }

    [Fact]
    public void play_shows_loading_then_the_gun_panel_and_asks_for_an_ad_only_online()
    {
        // Play shows loading and requests a native ad at once.
        Do("wait 0.1", "GunSelection");
        Assert.True(Shown("LoadingImage"));
        Assert.Contains("native ad requested", Printed);
        // The ad is visible at 4.0 seconds; by 4.1 the ad, loading screen and menu are gone and
        // the gun panel shows.
        Do("wait 3.9");
        Assert.True(Shown("NativeAd"));
        Do("wait 0.2");
        Assert.False(Shown("NativeAd") || Shown("LoadingImage") || Shown("DeerMenu"));
        Assert.True(Shown("GunPanel"));

        Host.Start();
        Application.internetReachability = NetworkReachability.NotReachable;
        // Offline, the request count stays at 1 from the first round, yet the ad object and gun
        // panel still show after 4.1 seconds.
        Do("wait 0.1", "GunSelection", "wait 4.1");
        Assert.Equal(1, Count("native ad requested"));
        Assert.True(Shown("NativeAd") && Shown("GunPanel"));
    }
}
