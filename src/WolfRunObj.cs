/// <summary>
/// The running wolf: a danger, not game, so shooting it counts no kill.
/// </summary>
public class WolfRunObj : DeerRayCast
{
    public override void EnemyDead()
    {
        Fall();
    }
}
