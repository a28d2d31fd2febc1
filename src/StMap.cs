/*
 * Static chapter row; its id gives MapItem's chapter number and its "map"+id icon.
 */
using SQLite;

public class StMap
{
    [PrimaryKey] public int id { get; set; }
    public string star1 { get; set; }
    public int star2 { get; set; }
    public int star3 { get; set; }
    public string target_cn { get; set; }
    public string drop1 { get; set; }
    public string drop2 { get; set; }
    public string drop3 { get; set; }
    public string drop4 { get; set; }
}
