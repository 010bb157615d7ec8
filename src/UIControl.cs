/// <summary>
/// Holds a global brake flag that halves the bike's speed while it is set.
/// </summary>
public class UIControl
{
	public static bool isBrakesOn;
}
