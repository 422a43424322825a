/// <summary>
/// The chosen car: its index into parking's Playercar, cam1 and cam2. 0 until another car is chosen.
/// </summary>
public class gameplay
{
	public static int count;
}
