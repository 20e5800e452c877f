// Stand-in for the SQLite4Unity3d plug-in's connection: it hands the work on to the sqlite-net
// package (sqlite-net-pcl). [PrimaryKey] and [AutoIncrement] resolve to sqlite-net's own attribute
// types, the only ones it looks for.
global using PrimaryKeyAttribute = SQLite.PrimaryKeyAttribute;
global using AutoIncrementAttribute = SQLite.AutoIncrementAttribute;

namespace SQLite4Unity3d
{
	public class SQLiteConnection
	{
		readonly SQLite.SQLiteConnection connection;

		public SQLiteConnection(string databasePath, SQLiteOpenFlags openFlags)
		{
			connection = new SQLite.SQLiteConnection(databasePath, (SQLite.SQLiteOpenFlags)openFlags);
		}

		public SQLite.TableQuery<T> Table<T>() where T : new()
		{
			return connection.Table<T>();
		}

		public int Update(object obj)
		{
			return connection.Update(obj);
		}

		public int Insert(object obj)
		{
			return connection.Insert(obj);
		}

		public void Commit()
		{
			connection.Commit();
		}
	}
}
