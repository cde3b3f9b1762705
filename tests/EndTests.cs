/*
 * Checks each way a level can end: reaching the score, the clock running out, running out of
 * bullets, or an enemy touching the player. It also checks the pause menu. Each test drives the
 * game with the base class's text commands (play, wait, aim and button names). It then reads the
 * scene by finding objects by name, and reads the printed log for sounds, store links and ads.
 * Several tests play a second round, where the same trigger behaves differently once the level is
 * finished or the saved max level is raised.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EndTests : Game
{
    /// <summary>
    /// Shooting these three deer brings the score to 3 (checked further down), which is what
    /// finishes level 1.
    /// </summary>
    static void FinishLevel1() { foreach (string deer in new[] { "Deer", "RunningDeer", "IdleDeer" }) Shoot(deer); }

    [Fact]
    public void reaching_the_score_finishes_the_level_or_asks_for_a_rating()
    {
        Play(1, 0);
        FinishLevel1();
        // The HUD goes at once, but the panel comes later.
        Assert.False(HudShown);
        // Waiting 1.8 and then 0.2 seconds brackets the 2-second delay before the game-over panel,
        // so a shift either way fails.
        Do("wait 1.8");
        Assert.False(Shown("GameOverPanel"));
        Do("wait 0.2");
        Assert.Contains("sound: levelfinish", Printed);
        Assert.True(Shown("GameOverPanel"));

        // Raising the saved max level from the 0 the base class sets to 2 makes the same finish
        // show the rating panel instead.
        PlayerPrefs.SetInt(GameManager.Game_MAX_LEVEL, 2);
        Play(1, 0);
        FinishLevel1();
        Assert.True(Shown("RatePanel"));
        Assert.False(HudShown);
        Do("Rate_US");
        // A count, not a contains check, so opening the store page twice also fails.
        Assert.Equal(1, Count("OpenURL market://details?id=" + GameManager.DeerGames));
        Do("mm");
        Assert.True(Shown("GameOverPanel") && !Shown("RatePanel"));
    }

    [Fact]
    public void the_clock_counts_down_warns_and_ends_the_level()
    {
        Play(1, 0);
        // After the first 0.1 seconds, 119.9 of level 1's 120 seconds remain, shown in
        // space-padded minutes : seconds form.
        Assert.Equal(" 01 : 59", Text("txttimner"));
        Do("wait 99.7");
        // At 99.8 seconds elapsed about 20 remain; the last digit is left open so the rounding
        // does not matter.
        Assert.Matches(new Regex(@"^ 00 : 2\d$"), Text("txttimner"));
        Assert.DoesNotContain("sound: timeup", Printed);
        // At 100.3 seconds the warning sound has started, so it begins between these two checks.
        Do("wait 0.5");
        Assert.Contains("sound: timeup", Printed);
        // At 120.1 seconds the time is up, the warning sound is stopped and the panel follows one
        // second later.
        Do("wait 19.8");
        Assert.Equal("Time UP", Deer_Player_GameOver.strReason4GameOver);
        Assert.False(HudShown);
        Assert.Contains("sound stopped: timeup", Printed);
        Do("wait 1");
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void out_of_bullets_ends_the_level_5_seconds_later_unless_it_was_finished()
    {
        Play(1, 0);
        // Level 1 gives 8 bullets, so the eighth shot disables the fire button.
        for (int shot = 0; shot < 8; shot++) Shoot("Rock");
        Assert.False(GameObject.Find("btnshoot").GetComponent<UnityEngine.UI.Button>().interactable);
        // The game ends 5 seconds after the last bullet: at 4.8 seconds the HUD is still there, at
        // 5.0 it is gone.
        Do("wait 4.8");
        Assert.True(HudShown);
        Do("wait 0.2");
        Assert.Equal("Bullets Finished", Deer_Player_GameOver.strReason4GameOver);
        Assert.False(HudShown);
        Do("wait 2.5");
        Assert.True(Shown("GameOverPanel"));
        Do("touch Wolf", "wait 0.1");
        // A later wolf touch does not overwrite the first reason.
        Assert.Equal("Bullets Finished", Deer_Player_GameOver.strReason4GameOver);

        Play(1, 0);
        // Five rocks plus the three deer use all 8 bullets, so the last bullet is also the one
        // that finishes the level.
        for (int shot = 0; shot < 5; shot++) Shoot("Rock");
        FinishLevel1();
        Do("wait 5.1");
        Assert.False(Deer_Player_GameOver.isGameOver);
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void an_enemy_that_touches_the_player_ends_the_level_and_others_do_nothing()
    {
        Play(1, 0);
        Shoot("Deer");
        // Touching a deer does nothing; only the wolf counts as an attacker.
        Do("touch RunningDeer");
        Assert.True(HudShown);
        Assert.DoesNotContain("Zombie Attack here", Printed);

        Do("touch Wolf");
        Assert.Contains("Zombie Attack here", Printed);
        Assert.True(Shown("Hit_Blood"));
        // The score of 1 from the deer shot above is reset to 0.
        Assert.Equal(0, ScoreCollectin.score);
        Assert.Equal("Animal Attck", Deer_Player_GameOver.strReason4GameOver);
        Assert.False(HudShown);
        // The panel appears between 2.4 and 2.6 seconds, and the blood overlay is gone by then.
        Do("wait 2.4");
        Assert.False(Shown("GameOverPanel"));
        Do("wait 0.2");
        Assert.True(Shown("GameOverPanel") && !Shown("Hit_Blood"));

        Play(1, 0);
        FinishLevel1();
        Do("touch Wolf");
        // After the finish, the wolf touch leaves the score of 3 and no game over.
        Assert.Equal(3, ScoreCollectin.score);
        Assert.False(Deer_Player_GameOver.isGameOver);
    }

    [Fact]
    public void the_reward_offer_shows_with_one_bullet_left()
    {
        Play(1, 0);
        // Of 8 bullets, 6 used leaves 2 and no offer; the seventh shot leaves 1 and shows it.
        for (int shot = 0; shot < 6; shot++) Shoot("Rock");
        Assert.False(Shown("RewardPanel"));
        Shoot("Rock");
        Assert.True(Shown("RewardPanel"));
    }

    [Fact]
    public void pause_freezes_and_its_buttons_resume_restart_or_leave()
    {
        Play(1, 0);
        Do("wait 1", "UIPause_Menu", "wait 0.1");
        Assert.False(HudShown);
        // The pause canvas is looked up through its parent, because a hidden object cannot be
        // found by name.
        Assert.True(GameObject.Find("UIPause").transform.Find("Canvas").gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Do("OnClickResumeBtn", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(HudShown);
        Assert.False(GameObject.Find("UIPause").transform.Find("Canvas").gameObject.activeSelf);

        Shoot("Deer");
        Do("UIPause_Menu");
        Assert.Equal(0, Time.timeScale);
        Do("OnClickRestart", "wait 0.1");
        // Restart resets the score of 1 from the deer shot, and turns the deer's collider back on
        // after the kill turned it off.
        Assert.Equal(0, ScoreCollectin.score);
        Assert.True(GameObject.Find("Deer").GetComponent<Collider>().enabled);
        Assert.Equal(1, Time.timeScale);

        // Ads were already shown by the level loads, so only the increase is counted.
        int ads = Count("video ad shown");
        Do("UIPause_Menu", "wait 0.1", "OnClickMainMenu");
        Assert.Equal(ads + 1, Count("video ad shown"));
        // The menu returns between 1.9 and 2.1 seconds after leaving.
        Do("wait 1.9");
        Assert.False(Shown("DeerMenu"));
        Do("wait 0.2");
        Assert.True(Shown("DeerMenu"));
    }
}
