/*
 * Static gun definition row; most stats are stored as text, while attackspeed and range are
 * floats, unlike DyGun, where all stats are numeric.
 */
using SQLite;

public class StGun
{
    [PrimaryKey] public int id { get; set; }
    public string name_cn { get; set; }
    public string attackdamage { get; set; }
    public string hitrating { get; set; }
    public string criticalstrike { get; set; }
    public string criticalstrikedamage { get; set; }
    public string lethality { get; set; }
    public string bulletcount { get; set; }
    public string reloadtime { get; set; }
    public string stability { get; set; }
    public float attackspeed { get; set; }
    public float range { get; set; }
}
