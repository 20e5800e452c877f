/*
 * Maps one daily mission row for SQLite4Unity3d. Its flags and counters are stored as integers,
 * and it has a comma-joined text form.
 */
using UnityEngine;
using SQLite4Unity3d;

public class Daily_Mission
{

		/// <summary>
		/// The database assigns ID on insert, and Update finds the row by this key.
		/// </summary>
		[AutoIncrement, PrimaryKey]
		public int ID { get; set; }

		public string Message { get; set; }

		public int Target { get; set; }

		public int Achive_Target { get; set; }

		public int IsComplete { get; set; }

		public int Earned_Price { get; set; }

		public int IsClaim { get; set; }

		public int Power_Id { get; set; }

		public int Mission_Type_Id { get; set; }

		/// <summary>
		/// The fields come out in declaration order. A comma inside Message is not escaped, so the
		/// text does not split back cleanly.
		/// </summary>
		public override string ToString ()
		{
				return string.Format ("{0},{1},{2},{3},{4},{5},{6},{7},{8}",
						ID,
						Message,
						Target,
						Achive_Target,
						IsComplete,
						Earned_Price,
						IsClaim,
						Power_Id,
						Mission_Type_Id);
		}
}
