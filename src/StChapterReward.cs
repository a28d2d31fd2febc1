/*
 * Static row: a chapter's three-star reward, num of material material_id.
 */
using SQLite;

public class StChapterReward
{
    [PrimaryKey] public int id { get; set; }
    public int material_id { get; set; }
    public int num { get; set; }
}
