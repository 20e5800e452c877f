/*
 * One SQLite row of the player's totals: coins, experience points and four other counts, keyed by
 * an auto-incremented ID; ToString joins all seven columns with commas.
 */
using SQLite4Unity3d;

public class General
{
	[AutoIncrement, PrimaryKey]
	public int ID { get; set; }

	public int Total_Coin { get; set; }

	public int Total_Exp_Point { get; set; }

	public int Total_Missile { get; set; }

	public int Total_Bomb { get; set; }

	public int Total_Magnet { get; set; }

	public int Total_Bhavander { get; set; }

	public override string ToString ()
	{
		return string.Format ("{0},{1},{2},{3},{4},{5},{6}",
			ID, Total_Coin, Total_Exp_Point, Total_Missile, Total_Bomb, Total_Magnet, Total_Bhavander);
	}
}
