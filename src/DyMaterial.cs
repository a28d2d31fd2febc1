/*
 * SQLite row of how many of a material the player owns.
 */
using SQLite;

public class DyMaterial
{
    [PrimaryKey] public int id { get; set; }
    public int num { get; set; }
}
