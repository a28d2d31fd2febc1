/*
 * SQLite row of the player's bullet count for each id.
 */
using SQLite;

public class DyBullet
{
    [PrimaryKey] public int id { get; set; }
    public int count { get; set; }
}
