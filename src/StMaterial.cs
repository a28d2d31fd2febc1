/*
 * Static material row; part picks the compose slot at index part minus one, out of five.
 */
using SQLite;

public class StMaterial
{
    [PrimaryKey] public int id { get; set; }
    public string name_cn { get; set; }
    public int part { get; set; }
    public string partType { get; set; }
    public int quality { get; set; }
    public string qualityType { get; set; }
}
