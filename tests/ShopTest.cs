using System;
using UnityEngine;
using Xunit;

public class ShopTest : GameTest
{
    ShopUIManager shop;

    /// <summary>
    /// Every test starts with the shop already open.
    /// </summary>
    public ShopTest() { shop = (ShopUIManager)ShopUIManager.OpenShopPanel(); }

    static bool SoldOut(int n)
    {
        GameObject weapon = Find("weapon" + n);
        // Sold out means the label shows and the collider is off, so the gun can no longer be
        // tapped.
        return weapon.transform.Find("soldout").gameObject.activeSelf && !weapon.GetComponent<BoxCollider>().enabled;
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    public void OpenShowsTabTwoSoldOutGunsAndTheAdButtonWhenAllowed(int shopControl, bool ad)
    {
        PurchaseManager.shopControl = shopControl;
        // shopControl is read when the shop opens, so the shop is reopened after changing it.
        shop.Close();
        shop = (ShopUIManager)ShopUIManager.OpenShopPanel();
        Assert.True(Shown(shop, "subpanel2") && Shown(shop, "select2"));
        Assert.Equal(new[] { true, false }, new[] { SoldOut(1), SoldOut(2) });
        Assert.Equal(ad, Shown(shop, "ad"));
        shop.OpenSubPanel("3");
        // Opening tab 3 a second time must leave it open.
        shop.OpenSubPanel("3");
        Assert.True(Shown(shop, "subpanel3") && !Shown(shop, "subpanel2") && !Shown(shop, "select2"));
    }

    [Fact]
    public void FireCoinsBuyGoldUntilTheyRunShort()
    {
        shop.BuyMoney("6");
        // Pack 6 turns 75 of the starting 100 fire coins into 1800 gold: 1000 + 1800 = 2800. The
        // 25 left cannot pay for a second pack.
        Assert.Equal(new[] { "2800", "25" }, new[] { Text("coin"), Text("diamond") });
        Assert.Equal(2800, LocalDataService.GetPlayerInfo().coin);
        shop.BuyMoney("6");
        Assert.Equal("火币不足!", Text("messagelb"));
        Assert.Equal(25, LocalDataService.GetPlayerInfo().diamond);
    }

    [Theory]
    [InlineData(false, 100)]
    [InlineData(true, 110)]
    public void AdPacksGiveOnlyForAWatchedAd(bool watched, int diamond)
    {
        AdPopup.watched = watched;
        shop.BuyMoney("1");
        // A watched ad adds 10 to the starting 100, and an unwatched one adds nothing.
        Assert.Equal(diamond, LocalDataService.GetPlayerInfo().diamond);
        Assert.Equal(diamond.ToString(), Text("diamond"));
    }

    [Fact]
    public void BuyingAGunChargesSavesOffersAndArmsIt()
    {
        shop.BuyWeapon("9");
        Assert.True(SoldOut(9));
        // The gun costs 20 of the starting 30 pieces, leaving 10.
        Assert.Equal("10", Text("weaponpiece"));
        // Purchases are zero-based, so index 8 is gun 9.
        Assert.Equal(0, LocalDataService.GetAllDyPurchases()[8].count);
        Assert.Equal(10, LocalDataService.GetPlayerInfo().weaponpiece);
        DyGun gun = LocalDataService.GetLastDyGun();
        Assert.Equal((9, 1, 90f, 5, 3.5f), (gun.stgun_id, gun.level, gun.attackdamage, gun.bulletcount, gun.reloadtime));
        Assert.Equal(new[] { "AWP", "AK47、AWP" }, new[] { Text("newgun"), Text("weaponlist") });
        Assert.Equal(25, LocalDataService.GetDyBulletById(9).count);
        shop.BuyWeapon("1");
        // Buying gun 1 again refills its ammo to 300.
        Assert.Equal(300, LocalDataService.GetDyBulletById(1).count);
    }

    [Theory]
    [InlineData("3", "金币不足!")]
    [InlineData("8", "火币不足!")]
    [InlineData("16", "碎片不足!")]
    public void TooLittleMoneyBuysNothing(string index, string message)
    {
        shop.BuyWeapon(index);
        Assert.Equal(message, Text("messagelb"));
        Assert.False(SoldOut(int.Parse(index)));
        // Only the gun a new game starts with remains.
        Assert.Single(LocalDataService.GetAllDyGuns());
    }

    [Fact]
    public void EquipPutsTheOfferedGunOnTheRoleAndAClosedPageHearsNoMore()
    {
        shop.BuyWeapon("2");
        WeaponUIManager page = Find("WeaponPanel").GetComponent<WeaponUIManager>();
        page.EquipGun();
        Assert.Equal(2, LocalDataService.GetDyRoleByStId(1).gun_id);
        Assert.Equal("M4A1", Text(page, "gun"));
        page.Close();
        Assert.Throws<NullReferenceException>(() => shop.BuyWeapon("4"));
    }
}
