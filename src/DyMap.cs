/*
 * A reached chapter's saved star count; no row means it is still locked.
 */
using SQLite;

public class DyMap
{
    [PrimaryKey] public int id { get; set; }
    public int star { get; set; }
}
