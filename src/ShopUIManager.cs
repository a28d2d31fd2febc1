/*
 * Runs the shop panel, with a tab switcher, a currency exchange and a one-time weapon store backed
 * by saved purchase records. Purchase record i maps to child i of subpanel2 for i from 0 to 7 and
 * to child i-8 of subpanel3 above that, and a count of 0 marks it sold out with its collider
 * turned off. A weapon purchase deducts coins, diamonds or weapon pieces, saves the record and
 * player info, creates a level 1 gun with starting ammo and raises the static weapon events so
 * other panels can refresh.
 */
using UnityEngine;

public class ShopUIManager : GameCtrlBase
{

    /// <summary>
    /// One-based index of the visible tab; 0 means none shown yet, which is why OpenSubPanel skips
    /// hiding on the first call.
    /// </summary>
    private int curSubPanelIndex;
    /// <summary>
    /// Loaded in InitUI; a record's position in this array is the purchase index used by BuyWeapon
    /// and by the subpanel children.
    /// </summary>
    private DyPurchase[] dyPurchases;

    #region 单例和核心方法

    /// <summary>
    /// Listeners receive the gun's static data and its dynamic record after a purchase.
    /// </summary>
    public delegate void UpdateWeaponUIDelegate(StGun stGun, DyGun dyGun);
    public static event UpdateWeaponUIDelegate UpdateWeaponUIEvent;
    public delegate void UpdateWeaponBulletCountDelegate();
    public static event UpdateWeaponBulletCountDelegate UpdateWeaponBulletEvent;
    public delegate void UpdateStoreUIWeaponListDelegate(StGun stGun, DyGun dyGun);
    public static event UpdateStoreUIWeaponListDelegate UpdateStoreUIWeaponListEvent;

    public static GameCtrlBase OpenShopPanel()
    {
        GameObject obj = NGUITools.AddChild(UIManager.uiRoot, Resources.Load<GameObject>("UIPrefabs/MainMenu/ShopPanel"));
        obj.name = "ShopPanel";
        ShopUIManager ctrl = obj.GetComponent<ShopUIManager>();

        ctrl.Init();

        return ctrl;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Init()
    {
        InitUI();
        base.Init();
    }

    private void InitUI()
    {
        // Tab 2 opens first; it holds the first eight weapon entries.
        OpenSubPanel("2");
        dyPurchases = LocalDataService.GetAllDyPurchases();
        InitWeaponList();
        this["ad"].target.gameObject.SetActive(PurchaseManager.shopControl == 1);
    }

    /// <summary>
    /// Takes the tab number as a string, e.g. "3"; choosing the open tab does nothing, otherwise
    /// the old tab and its highlight are hidden and the new ones shown.
    /// </summary>
    public void OpenSubPanel(string index)
    {
        if (curSubPanelIndex != int.Parse(index))
        {
            if (curSubPanelIndex != 0)
            {
                this["subpanel" + curSubPanelIndex].target.gameObject.SetActive(false);
                this["select" + curSubPanelIndex].target.gameObject.SetActive(false);
            }
            curSubPanelIndex = int.Parse(index);
            this["subpanel" + curSubPanelIndex].target.gameObject.SetActive(true);
            this["select" + curSubPanelIndex].target.gameObject.SetActive(true);
        }
    }

    private void InitWeaponList()
    {
        for (int i = 0; i < dyPurchases.Length; i++)
        {
            if (i <= 7)
            {
                // Each entry stays clickable only while its count is nonzero, and its sold-out
                // marker shows when the count is 0.
                this["subpanel2"].target.transform.GetChild(i).GetComponent<BoxCollider>().enabled = dyPurchases[i].count != 0;
                this["subpanel2"].target.transform.GetChild(i).Find("soldout").gameObject.SetActive(dyPurchases[i].count == 0);
            }
            else
            {
                this["subpanel3"].target.transform.GetChild(i - 8).GetComponent<BoxCollider>().enabled = dyPurchases[i].count != 0;
                this["subpanel3"].target.transform.GetChild(i - 8).Find("soldout").gameObject.SetActive(dyPurchases[i].count == 0);
            }
        }
    }

    /// <summary>
    /// Options 1 to 4 and 8 grant currency only inside the ad popup's callback; options 5 to 7
    /// trade diamonds for coins at once, e.g. option 6 takes 75 diamonds and adds 1800 coins, or
    /// shows a shortage message. An unknown index does nothing.
    /// </summary>
    public void BuyMoney(string index)
    {
        switch (index)
        {
            case "1":
                AdPopup.ShowAdPopup(() =>
                {
                    UIManager.playerInfo.diamond += 10;
                    OnBuyMoney();
                }, null);
                break;
            case "2":
                AdPopup.ShowAdPopup(() =>
                {
                    UIManager.playerInfo.diamond += 90;
                    OnBuyMoney();
                }, null);
                break;
            case "3":
                AdPopup.ShowAdPopup(() =>
                {
                    UIManager.playerInfo.diamond += 200;
                    OnBuyMoney();
                }, null);
                break;
            case "4":
                AdPopup.ShowAdPopup(() =>
                {
                    UIManager.playerInfo.diamond += 450;
                    OnBuyMoney();
                }, null);
                break;
            case "5":
                if (UIManager.playerInfo.diamond >= 10)
                {
                    UIManager.playerInfo.diamond -= 10;
                    UIManager.playerInfo.coin += 200;
                    OnBuyMoney();
                }
                else
                {
                    MessageBoxCtrl.ShowUp("火币不足!", null);
                }
                break;
            case "6":
                if (UIManager.playerInfo.diamond >= 75)
                {
                    UIManager.playerInfo.diamond -= 75;
                    UIManager.playerInfo.coin += 1800;
                    OnBuyMoney();
                }
                else
                {
                    MessageBoxCtrl.ShowUp("火币不足!", null);
                }
                break;
            case "7":
                if (UIManager.playerInfo.diamond >= 150)
                {
                    UIManager.playerInfo.diamond -= 150;
                    UIManager.playerInfo.coin += 4000;
                    OnBuyMoney();
                }
                else
                {
                    MessageBoxCtrl.ShowUp("火币不足!", null);
                }
                break;
            case "8":
                AdPopup.ShowAdPopup(() =>
                {
                    UIManager.playerInfo.coin += 1000;
                    UIManager.playerInfo.diamond += 10;
                    OnBuyMoney();
                }, null);
                break;
        }
    }

    /// <summary>
    /// Every successful exchange ends here, saving player info and refreshing the money display.
    /// </summary>
    private void OnBuyMoney()
    {
        LocalDataService.UpdatePlayerInfo(UIManager.playerInfo);
        UIManager.currentCommonPanel.UpdateMoney();
    }

    public void BuyWeapon(string index)
    {
        // The index string is one-based, so "4" uses purchase record 3.
        int purchaseIndex = int.Parse(index) - 1;
        // Entries 1 to 3 cost coins, 4 to 8 diamonds and 9 to 16 weapon pieces, each checked
        // against the record's price before deducting; any other index does nothing.
        switch (index)
        {
            case "1":
            case "2":
            case "3":
                if (UIManager.playerInfo.coin >= dyPurchases[purchaseIndex].price)
                {
                    UIManager.playerInfo.coin -= dyPurchases[purchaseIndex].price;
                    OnBuyWeapon(purchaseIndex);
                }
                else
                {
                    MessageBoxCtrl.ShowUp("金币不足!", null);
                }
                break;
            case "4":
            case "5":
            case "6":
            case "7":
            case "8":
                if (UIManager.playerInfo.diamond >= dyPurchases[purchaseIndex].price)
                {
                    UIManager.playerInfo.diamond -= dyPurchases[purchaseIndex].price;
                    OnBuyWeapon(purchaseIndex);
                }
                else
                {
                    MessageBoxCtrl.ShowUp("火币不足!", null);
                }
                break;
            case "9":
            case "10":
            case "11":
            case "12":
            case "13":
            case "14":
            case "15":
            case "16":
                if (UIManager.playerInfo.weaponpiece >= dyPurchases[purchaseIndex].price)
                {
                    UIManager.playerInfo.weaponpiece -= dyPurchases[purchaseIndex].price;
                    OnBuyWeapon(purchaseIndex);
                }
                else
                {
                    MessageBoxCtrl.ShowUp("碎片不足!", null);
                }
                break;
        }
    }

    private void OnBuyWeapon(int purchaseIndex)
    {
        // Count 0 marks the item sold; the entry then gets the same collider and sold-out update
        // that InitWeaponList applies.
        dyPurchases[purchaseIndex].count = 0;
        LocalDataService.UpdateDyPurchase(dyPurchases[purchaseIndex]);
        LocalDataService.UpdatePlayerInfo(UIManager.playerInfo);
        if (purchaseIndex <= 7)
        {
            this["subpanel2"].target.transform.GetChild(purchaseIndex).GetComponent<BoxCollider>().enabled = dyPurchases[purchaseIndex].count != 0;
            this["subpanel2"].target.transform.GetChild(purchaseIndex).Find("soldout").gameObject.SetActive(dyPurchases[purchaseIndex].count == 0);
        }
        else
        {
            this["subpanel3"].target.transform.GetChild(purchaseIndex - 8).GetComponent<BoxCollider>().enabled = dyPurchases[purchaseIndex].count != 0;
            this["subpanel3"].target.transform.GetChild(purchaseIndex - 8).Find("soldout").gameObject.SetActive(dyPurchases[purchaseIndex].count == 0);
        }
        UIManager.currentCommonPanel.UpdateMoney();

        // The new gun starts at level 1 with no experience, and each comma-separated stat string
        // gives its first value, e.g. an attackdamage of "30,35" yields 30.
        StGun stGun = LocalDataService.GetStGunById(dyPurchases[purchaseIndex].gun_id);
        DyGun dyGun = new DyGun();
        dyGun.stgun_id = stGun.id;
        dyGun.level = 1;
        dyGun.exp = 0;
        dyGun.attackdamage = float.Parse(stGun.attackdamage.Split(',')[0]);
        dyGun.hitrating = float.Parse(stGun.hitrating.Split(',')[0]);
        dyGun.criticalstrike = float.Parse(stGun.criticalstrike.Split(',')[0]);
        dyGun.criticalstrikedamage = float.Parse(stGun.criticalstrikedamage.Split(',')[0]);
        dyGun.lethality = float.Parse(stGun.lethality.Split(',')[0]);
        dyGun.attackspeed = stGun.attackspeed;
        dyGun.bulletcount = int.Parse(stGun.bulletcount.Split(',')[0]);
        dyGun.reloadtime = float.Parse(stGun.reloadtime.Split(',')[0]);
        dyGun.stability = float.Parse(stGun.stability.Split(',')[0]);
        dyGun.range = stGun.range;
        dyGun.name = stGun.name_cn;

        LocalDataService.InsertDyGun(dyGun);
        // The weapon UI receives the record read back by GetLastDyGun after insertion, while the
        // store list receives the locally built dyGun.
        UpdateWeaponUIEvent(stGun, LocalDataService.GetLastDyGun());
        UpdateStoreUIWeaponListEvent(stGun, dyGun);
        DyBullet dyBullet = LocalDataService.GetDyBulletById(dyPurchases[purchaseIndex].gun_id);
        // Each purchase adds five times the gun's bulletcount, e.g. 30 adds 150, creating the
        // bullet record keyed by gun id on the first purchase and adding to it otherwise.
        if (dyBullet == null)
        {
            dyBullet = new DyBullet();
            dyBullet.id = dyPurchases[purchaseIndex].gun_id;
            dyBullet.count = dyGun.bulletcount * 5;
            LocalDataService.InsertDyBullet(dyBullet);
        }
        else
        {
            dyBullet.count += dyGun.bulletcount * 5;
            LocalDataService.UpdateDyBullet(dyBullet);
        }
    }
    #endregion
}
