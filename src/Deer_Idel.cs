/// <summary>
/// A deer standing still.
/// </summary>
public class Deer_Idel : DeerRayCast
{
}
