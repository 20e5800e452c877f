/*
 * An SQLite row for a car, keyed by an auto-incremented ID; ToString joins its five columns with
 * commas.
 */
using SQLite4Unity3d;

public class Car_Lock
{
	[AutoIncrement, PrimaryKey]
	public int ID { get; set; }

	public string Car_Name { get; set; }

	public int Flag { get; set; }

	public int Price { get; set; }

	public int Purchased { get; set; }

	public override string ToString ()
	{
		return string.Format ("{0},{1},{2},{3},{4}", ID, Car_Name, Flag, Price, Purchased);
	}
}
