// Billing stand-in: no store here, so the shop switch stays 0 (unpaid); only a test's own line sets 1.
public class PurchaseManager
{
    public static int shopControl = 0;
}
