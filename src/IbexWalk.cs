/// <summary>
/// A walking ibex; it counts as a deer does.
/// </summary>
public class IbexWalk : DeerRayCast
{
}
