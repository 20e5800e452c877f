using SQLite4Unity3d;
using System.IO;
using UnityEngine;
using System.Linq;

public class DataService
{
    private SQLiteConnection _connection;

    public DataService(string DatabaseName)
    {


        var dbPath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);
		if (!File.Exists(dbPath))
		{
			Debug.Log("Database not in Persistent path");
			#if UNITY_EDITOR
					var loadDb = Application.dataPath + "/StreamingAssets/" + DatabaseName; 
					File.Copy(loadDb, dbPath);
			#elif UNITY_ANDROID
					var loadDb = "jar:file://" + Application.dataPath + "!/assets/"+ DatabaseName;

					WWW loadOBjb = new WWW(loadDb);
							while (!loadOBjb.isDone){}
									

							File.WriteAllBytes(dbPath, loadOBjb.bytes);
							Debug.Log("Database written");
			#endif
			}


        _connection = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create);

    }

    public General GetUser(int rowID)
    {
        return _connection.Table<General>().Where(x => x.ID == rowID).FirstOrDefault();
    }
    public General UpdateUserData(int idNo, int totalCoin, int totalEXP, int totalMissile, int totalBomb, int totalMagnet ,int totalBhavander)
    {
        var dbEventData = new General
        {
            ID = idNo,
            Total_Coin = totalCoin,
            Total_Exp_Point = totalEXP,
            Total_Missile = totalMissile,
            Total_Bomb = totalBomb,
            Total_Magnet = totalMagnet,
            Total_Bhavander = totalBhavander
        };
        _connection.Update(dbEventData);
        return dbEventData;
    }
    public General InsertMission(int idNo, int totalCoin, int totalEXP, int totalMissile, int totalBomb, int totalMagnet, int totalBhavander)
    {
        var dbEventData = new General
        {
            ID = idNo,
            Total_Coin = totalCoin,
            Total_Exp_Point = totalEXP,
            Total_Missile = totalMissile,
            Total_Bomb = totalBomb,
            Total_Magnet = totalMagnet,
            Total_Bhavander = totalBhavander
        };
        _connection.Insert(dbEventData);
        return dbEventData;
    }
    public Update_Power_Price Get_Power_Update(int rowID)
    {
        return _connection.Table<Update_Power_Price>().Where(x => x.ID == rowID).FirstOrDefault();
    }
    public Update_Power_Price Update_Update_Power_Price(int idNo,string powerName,int price1,int price2,int price3,int price4,int price5,int price6,int currentStatus, int currentValue)
    {
        var dbEventData = new Update_Power_Price
        {
            ID = idNo,
            PowerName = powerName,
            Price1 = price1,
            Price2 = price2,
            Price3 = price3,
            Price4 = price4,
            Price5 = price5,
            Price6 = price6,
            Current_Status = currentStatus,
            Current_Value = currentValue
        };
        _connection.Update(dbEventData);
        return dbEventData;
    }
    public Update_Power_Price Insert_Update_Power_Price(int idNo, string powerName, int price1, int price2, int price3, int price4, int price5, int price6, int currentStatus, int currentValue)
    {
        var dbEventData = new Update_Power_Price
        {
            ID = idNo,
            PowerName = powerName,
            Price1 = price1,
            Price2 = price2,
            Price3 = price3,
            Price4 = price4,
            Price5 = price5,
            Price6 = price6,
            Current_Status = currentStatus,
            Current_Value = currentValue
        };
        _connection.Insert(dbEventData);
        return dbEventData;
    }

    public Update_Power_Price Update_Update_Power_Price1(int idNo, int currentStatus, int currentValue)
    {
        var dbEventData = Get_Power_Update(idNo);
        dbEventData.Current_Status = currentStatus;
        dbEventData.Current_Value = currentValue;
        _connection.Update(dbEventData);
        return dbEventData;
    }

    public PlayArea_Info Get_Playarea_Info(int rowID)
    {
        return _connection.Table<PlayArea_Info>().Where(x => x.ID == rowID).FirstOrDefault();
    }
    public PlayArea_Info Update_Playarea_Info(int idNo, int selectedCar, int magnetGround, int bombGround, int missileGround, int maelstromGround, int magnetTime, int maelstromTime, int coinSpeed)
    {
        var dbEventData = new PlayArea_Info
        {
            ID = idNo,
            SelectedCar = selectedCar,
            Magnet_Ground = magnetGround,
            Bomb_Ground= bombGround,
            Missile_Ground = missileGround,
            Maelstrom_Ground= maelstromGround,
            Magnet_Time= magnetTime,
            Maelstrom_Time= maelstromTime,
            Coin_Speed = coinSpeed
        };
        _connection.Update(dbEventData);
        return dbEventData;
    }
    public Car_Lock Get_Car_Info(int rowID)
    {
        return _connection.Table<Car_Lock>().Where(x => x.ID == rowID).FirstOrDefault();
    }
    public Car_Lock Update_Car_Info(int idNo, string carName,int flag, int price, int purchased)
    {
        var dbEventData = new Car_Lock
        {
            ID = idNo,
            Car_Name = carName,
            Flag = flag,
            Price = price,
            Purchased = purchased
        };
        _connection.Update(dbEventData);
        return dbEventData;
    } 
    public Daily_Mission Get_Daily_Mission_Info(int rowID)
    {
        return _connection.Table<Daily_Mission>().Where(x => x.ID == rowID).FirstOrDefault();
    }
    public Daily_Mission Update_Daily_Mission_Info(int idNo, string message, int target,int achiveTarget, int isComplete, int earnedPrice, int isClaim, int powerId, int typeId)
    {
        var dbEventData = new Daily_Mission
        {
            ID = idNo,
            Message = message,
            Target = target,
            Achive_Target = achiveTarget,
            IsComplete = isComplete,
            Earned_Price = earnedPrice,
            IsClaim = isClaim,
            Power_Id = powerId,
            Mission_Type_Id = typeId
        };
        _connection.Update(dbEventData);
		_connection.Commit ();
        return dbEventData;
    }
}
