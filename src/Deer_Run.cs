/// <summary>
/// A running deer.
/// </summary>
public class Deer_Run : DeerRayCast
{
}
