/*
 * A saved purchase row with gun_id, price and count, read in id order.
 */
using SQLite;

public class DyPurchase
{
    [PrimaryKey] public int id { get; set; }
    public int gun_id { get; set; }
    public int price { get; set; }
    public int count { get; set; }
}
