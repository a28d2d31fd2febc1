/*
 * The first row is the player's coin, diamond and weaponpiece totals.
 */
using SQLite;

public class PlayerInfo
{
    [PrimaryKey] public int id { get; set; }
    public int coin { get; set; }
    public int diamond { get; set; }
    public int weaponpiece { get; set; }
}
