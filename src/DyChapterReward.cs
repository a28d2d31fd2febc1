/*
 * SQLite row; state 0 lets the three-star reward be claimed, which sets it to 1.
 */
using SQLite;

public class DyChapterReward
{
    [PrimaryKey] public int id { get; set; }
    public int state { get; set; }
}
