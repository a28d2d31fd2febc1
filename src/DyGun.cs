/*
 * SQLite row of one owned gun with its own level, exp and combat stats; ids are assigned on
 * insert, so the newest gun has the highest id.
 */
using SQLite;

public class DyGun
{
    [PrimaryKey, AutoIncrement] public int id { get; set; }
    public int stgun_id { get; set; }
    public string name { get; set; }
    public int level { get; set; }
    public int exp { get; set; }
    public float attackdamage { get; set; }
    public float hitrating { get; set; }
    public float criticalstrike { get; set; }
    public float criticalstrikedamage { get; set; }
    public float lethality { get; set; }
    public float attackspeed { get; set; }
    public int bulletcount { get; set; }
    public float reloadtime { get; set; }
    public float stability { get; set; }
    public float range { get; set; }
}
