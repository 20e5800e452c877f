/*
 * Wraps a SQLite database in a scene singleton so other scripts can read and write game data by
 * row and column. Awake opens the database and publishes the instance. Each Get method loads one
 * row through DataService, turns it into text with the row type's ToString, and returns one
 * comma-separated piece. Each Update or Insert method passes its arguments straight to
 * DataService. PlayArea_Info is one such row type, and its ToString order fixes the column numbers
 * callers pass.
 */
using SQLite4Unity3d;
using UnityEngine;

public class ExistingDBScript : MonoBehaviour
{
    /// <summary>
    /// Created in Awake and null until then, so calls from other scripts must come after this
    /// component has awakened.
    /// </summary>
    public DataService ds;
    /// <summary>
    /// Holds the last instance to wake, so a second copy in a scene replaces the first.
    /// </summary>
    public static ExistingDBScript Instance;


    void Awake()
    {
        Instance = this;

        ds = new DataService("CarAndCops.db");
    }

    /// <summary>
    /// Splits on the comma character, and every piece after the first keeps the leading space from
    /// the ", " format. A columnNo past the last piece throws IndexOutOfRangeException.
    /// </summary>
    public string GetUserInfo(int columnNo, int rowNo)
    {
        General currentUser = ds.GetUser(rowNo);
        string st = currentUser.ToString();
        string[] columns = st.Split(","[0]);
        return columns[columnNo];
    }

    public void UpdateUserData(int idNo, int totalCoin, int totalEXP, int totalMissile, int totalBomb, int totalMagnet, int totalBhavander)
    {
        ds.UpdateUserData(idNo, totalCoin, totalEXP, totalMissile, totalBomb, totalMagnet, totalBhavander);
    }

    public void InsertGeneral(int idNo, int totalCoin, int totalEXP, int totalMissile, int totalBomb, int totalMagnet, int totalBhavander)
    {
        // Forwards to DataService.InsertMission with the same arguments.
        ds.InsertMission(idNo, totalCoin, totalEXP, totalMissile, totalBomb, totalMagnet, totalBhavander);
    }


    public string GetUpdate_Power_Price(int columnNo, int rowNo)
    {
        Update_Power_Price power = ds.Get_Power_Update(rowNo);
        string st = power.ToString();
        string[] columns = st.Split(","[0]);
        return columns[columnNo];
    }
    public void Update_UpdatePower_Price(int idNo, string powerName, int price1, int price2, int price3, int price4, int price5, int price6, int currentStatus, int currentValue)
    {
        ds.Update_Update_Power_Price(idNo, powerName, price1, price2, price3, price4, price5, price6, currentStatus, currentValue);
    }

    public void Update_UpdatePower_Price1(int idNo, int currentStatus, int currentValue)
    {
        ds.Update_Update_Power_Price1(idNo, currentStatus, currentValue);
    }

    /// <summary>
    /// Under PlayArea_Info's format, column 0 is ID and column 8 is Coin_Speed. For a row printed
    /// as "1, 3, ...", column 1 returns " 3".
    /// </summary>
    public string Get_Playarea_Info(int columnNo, int rowNo)
    {
        PlayArea_Info power = ds.Get_Playarea_Info(rowNo);
        string st = power.ToString();
        string[] columns = st.Split(","[0]);
        return columns[columnNo];
    }

    public void Update_Playarea_Info(int idNo, int selectedCar, int magnetGround, int bombGround, int missileGround, 
        int maelstromGround, int magnetTime, int maelstromTime, int coinSpeed)
    {
        ds.Update_Playarea_Info(idNo, selectedCar, magnetGround, bombGround, missileGround, maelstromGround, magnetTime, maelstromTime, coinSpeed);
    }

    public string Get_Car_Info(int columnNo, int rowNo)
    {
        Car_Lock car = ds.Get_Car_Info(rowNo);
        string st = car.ToString();
        string[] columns = st.Split(","[0]);
        return columns[columnNo];
    }
    public void Update_Car_Info(int idNo, string carName, int flag, int price, int purchased)
    {
        ds.Update_Car_Info( idNo,  carName,flag,price,purchased);
    }


    public string Get_Daily_Mission_Info(int columnNo, int rowNo)
    {
        Daily_Mission daily_Mission = ds.Get_Daily_Mission_Info(rowNo);
        string st = daily_Mission.ToString();
        string[] columns = st.Split(","[0]);
        return columns[columnNo];
    }
    public void Update_Daily_Mission_Info(int idNo, string message, int target, int achiveTarget, 
        int isCoplete, int earnedPrice, int isClaim, int powerId,int typeId)
    {
        ds.Update_Daily_Mission_Info( idNo,  message,  target,  achiveTarget,
         isCoplete,  earnedPrice,  isClaim,  powerId, typeId);
    }

}
public class PlayArea_Info
{
    public PlayArea_Info()
    {
    }

    /// <summary>
    /// These SQLite4Unity3d attributes let the database assign ID on insert.
    /// </summary>
    [AutoIncrement, PrimaryKey]
    public int ID { get; set; }

    public int SelectedCar { get; set; }

    public int Magnet_Ground { get; set; }

    public int Bomb_Ground { get; set; }

    public int Missile_Ground { get; set; }

    public int Maelstrom_Ground { get; set; }
    public int Magnet_Time { get; set; }
    public int Maelstrom_Time { get; set; }
    public int Coin_Speed { get; set; }
    

    /// <summary>
    /// This order defines the column numbers read by Get_Playarea_Info, so reordering or adding
    /// fields shifts every index after the change.
    /// </summary>
    public override string ToString()
    {
        return string.Format(
            "{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}",
            ID, SelectedCar, Magnet_Ground, Bomb_Ground, Missile_Ground, Maelstrom_Ground, Magnet_Time, Maelstrom_Time,Coin_Speed);
    }
}
