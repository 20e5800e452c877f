/*
 * An SQLite row with a power name, six prices, a current status and a current value, keyed by an
 * auto-incremented ID; ToString joins the ten columns with commas.
 */
using SQLite4Unity3d;

public class Update_Power_Price
{
	[AutoIncrement, PrimaryKey]
	public int ID { get; set; }

	public string PowerName { get; set; }

	public int Price1 { get; set; }

	public int Price2 { get; set; }

	public int Price3 { get; set; }

	public int Price4 { get; set; }

	public int Price5 { get; set; }

	public int Price6 { get; set; }

	public int Current_Status { get; set; }

	public int Current_Value { get; set; }

	public override string ToString ()
	{
		return string.Format ("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
			ID, PowerName, Price1, Price2, Price3, Price4, Price5, Price6, Current_Status, Current_Value);
	}
}
