using UnityEngine;
using Xunit;

// The tests share one static engine, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EffectTests
{
    [Fact]
    public void J18_an_effect_is_gone_when_its_life_time_has_run_out()
    {
        Engine.SceneBuilder = name =>
        {
            GameObject effect = new GameObject("Blood");
            effect.AddComponent<DestroyAfter>().LifeTime = 1;
            Engine.roots.Add(effect);
        };
        Application.LoadLevel("Effects");
        Engine.Run(0.9f);
        Assert.NotNull(GameObject.Find("Blood"));
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("Blood"));
    }
}
