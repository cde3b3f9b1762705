/*
 * Checks firing and its effects: the gun's animations and sounds, the shot line, the bullet
 * counter, where blood and ground blasts appear, the headshot slow motion, the crosshair report
 * and effect lifetimes. Positions are compared within 0.51 units.
 */
using UnityEngine;
using Xunit;

public class ShotTests : Game
{
    static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

    /// <summary>
    /// Distance is the square root of the squared length of the difference.
    /// </summary>
    static float Distance(Vector3 a, Vector3 b) { return System.MathF.Sqrt((a - b).sqrMagnitude); }

    [Fact]
    public void a_shot_fires_counts_the_bullet_and_returns_the_gun()
    {
        Play(1, 3);
        // At 0.02 seconds the shot is mid-flight, so the fire clip, sound, line and muzzle flash
        // are all visible.
        Do("aim Rock", "OnClickgun_fire", "wait 0.02");
        GameObject hands = GameObject.Find("GunAndHands");
        Assert.True(GameObject.Find("Gun4").GetComponent<Animation>().IsPlaying("awp_fire"));
        Assert.Contains("sound: gunshot", Printed);
        Assert.True(hands.GetComponent<LineRenderer>().enabled);
        Assert.True(Shown("MuzzleFlash"));
        Do("wait 0.1");
        Assert.False(hands.GetComponent<LineRenderer>().enabled);
        // One of level 1's 8 bullets is used.
        Assert.Equal("7", Text("BulletCounter"));
        Do("wait 1");
        // About a second after firing, the AWP plays its load clip and the reload sound plays
        // once.
        Assert.True(GameObject.Find("Gun4").GetComponent<Animation>().IsPlaying("awp_load"));
        Assert.Equal(1, Count("sound: reload"));

        Play(1, 2);
        Do("aim Rock", "OnClickgun_fire", "wait 0.1");
        Assert.True(GameObject.Find("Gun3").GetComponent<Animation>().IsPlaying("shoot1"));
        Do("wait 1");
        Assert.True(GameObject.Find("Gun3").GetComponent<Animation>().IsPlaying("idle"));
    }

    [Fact]
    public void a_shot_animal_dies_where_it_is_hit_and_only_game_counts()
    {
        Play(4, 0);
        string[] animals = { "Wolf", "Deer", "RunningDeer", "IdleDeer", "Ibex" };
        for (int i = 0; i < animals.Length; i++)
        {
            Vector3 body = At(animals[i]);
            Shoot(animals[i]);
            // The wolf gives no point, so each of the four game animals after it raises the score
            // by one: 0, 1, 2, 3, 4.
            Assert.Equal(i, ScoreCollectin.score);
            Assert.False(GameObject.Find(animals[i]).GetComponent<Collider>().enabled);
            Assert.True(Distance(At("BloodHit"), body) <= 0.51f);
            Do("wait 1");
        }
        // Five seconds after their kills, the wolf and the ibex are removed.
        Do("wait 4");
        Assert.False(Shown("Wolf") || Shown("Ibex"));
    }

    [Fact]
    public void a_headshot_slows_time_the_ground_blasts_and_other_things_take_only_the_bullet()
    {
        Play(1, 0);
        Shoot("Rock");
        Assert.Equal("7", Text("BulletCounter"));
        // A rock takes a bullet but shows no spark, blood or blast.
        Assert.False(Shown("HitSpark") || Shown("BloodHit") || Shown("FloorBlast"));

        Vector3 ground = At("Ground");
        Shoot("Ground");
        Assert.Contains("sound: floorblast", Printed);
        // The floor blast is placed 2 units above the point hit on the ground.
        Assert.True(Distance(At("FloorBlast") - new Vector3(0, 2, 0), ground) <= 0.51f);

        Vector3 head = At("WolfHead");
        Shoot("WolfHead");
        Assert.True(Shown("Bullet"));
        // A headshot sends a visible bullet and slows time to 0.6 while it flies.
        Assert.Equal(0.6f, Time.timeScale);
        Shoot("Rock");
        // A shot at a rock during that flight adds no blood.
        Assert.False(Shown("BloodHit"));
        Do("wait 1.5");
        Assert.True(Distance(At("BloodHit"), head) <= 0.51f);
    }

    [Fact]
    public void a_crosshair_held_on_a_wolf_over_a_second_is_reported()
    {
        Play(1, 0);
        Do("aim WolfPack", "wait 0.9");
        // The report needs the crosshair held on the wolf for between 0.9 and 1.2 seconds.
        Assert.DoesNotContain("Ray cast Here", Printed);
        Do("wait 0.3");
        Assert.Contains("Ray cast Here", Printed);
    }

    [Fact]
    public void an_effect_is_gone_when_its_life_time_has_run_out()
    {
        Play(1, 0);
        // The muzzle flash lasts between 0.9 and 1.1 seconds after the shot.
        Do("aim Rock", "OnClickgun_fire", "wait 0.9");
        Assert.True(Shown("MuzzleFlash"));
        Do("wait 0.2");
        Assert.False(Shown("MuzzleFlash"));
    }
}
