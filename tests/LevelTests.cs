/*
 * Checks what starting a level sets up: its timer, level number, scenery, player position and sky,
 * the video ad schedule, the wolf howl window and which gun shows. Each test begins at the menu,
 * then plays a level through the base class's commands.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    [Fact]
    public void a_level_starts_from_its_table_at_its_place()
    {
        // The game-over flag and a slowed clock are set first to show that starting a level resets
        // both.
        Deer_Player_GameOver.isGameOver = true;
        Time.timeScale = 0.6f;
        Do("play 3 0");
        // Before any frame runs, the label holds level 3's time as plain seconds; it gets the
        // clock form once frames run.
        Assert.Equal(" 150", Text("txttimner"));
        Do("wait 0.1");
        Assert.Equal(" 3", Text("txtlevelno"));
        Assert.False(Deer_Player_GameOver.isGameOver);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameObject.Find("GunAndHands").GetComponent<CapsuleCollider>().enabled);
        Assert.True(Shown("Jungle_3") && Shown("Deer_Environment_2") && !Shown("Deer_Environment_1"));
        Vector3 at = GameObject.Find("Player").transform.position;
        Assert.Equal((-17.76f, 5.78f, -476f), (at.x, at.y, at.z));
        Assert.Equal("skySunny2", GameObject.Find("Main Camera").GetComponent<Skybox>().material.name);
    }

    [Fact]
    public void a_video_ad_shows_on_the_first_level_load_and_then_every_fourth()
    {
        // With 4 as the step, loads 1 to 5 give ad counts 1, 1, 1, 1 and 2.
        Deer_PlayLoader.incrementShowAds = 4;
        for (int load = 1; load <= 5; load++)
        {
            Play(1, 0);
            Assert.Equal(load < 5 ? 1 : 2, Count("video ad shown"));
        }
    }

    [Fact]
    public void the_wolf_howls_from_8_to_16_seconds()
    {
        // The howl object appears between 7.9 and 8.1 seconds and is gone by 16.1.
        Do("play 1 0", "wait 7.9");
        Assert.False(Shown("wold_voice"));
        Do("wait 0.2");
        Assert.True(Shown("wold_voice"));
        Do("wait 8");
        Assert.False(Shown("wold_voice"));
    }

    [Fact]
    public void only_the_selected_gun_shows_idle()
    {
        // Gun index 0 to 3 maps to Gun1 to Gun4; Gun2 and Gun3 share the idle clip name.
        string[] idle = { "ak47_idle", "idle", "idle", "awp_idle" };
        for (int gun = 0; gun < 4; gun++)
        {
            Play(1, gun);
            for (int other = 0; other < 4; other++) Assert.Equal(other == gun, Shown("Gun" + (other + 1)));
            Assert.True(GameObject.Find("Gun" + (gun + 1)).GetComponent<Animation>().IsPlaying(idle[gun]));
        }
    }
}
