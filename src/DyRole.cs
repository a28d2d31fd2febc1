/*
 * A role row: stid finds it, and gun_id is the equipped DyGun's id.
 */
using SQLite;

public class DyRole
{
    [PrimaryKey] public int id { get; set; }
    public int stid { get; set; }
    public int gun_id { get; set; }
}
