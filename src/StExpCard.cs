/*
 * Static SQLite row of an exp card's name and quality.
 */
using SQLite;

public class StExpCard
{
    [PrimaryKey] public int id { get; set; }
    public string name { get; set; }
    public int quality { get; set; }
}
