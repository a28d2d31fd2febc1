/*
 * Builds the weapon page for the role with stid 1: its equipped gun and a joined list of every
 * owned gun's name. While the page exists it listens to ShopUIManager's events: one adds a gun's
 * name to the list, and the other offers a gun to equip. EquipGun then saves that gun as the
 * role's, shows it and raises UpdateDyRoleEvent. The listeners are removed on destroy.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Weapon page: the role's gun, the owned guns, and a bought gun offered to equip.
/// </summary>
public class WeaponUIManager : GameCtrlBase
{
    private DyRole dyRole;
    private DyGun newDyGun;
    private List<string> gunNames = new List<string>();

    #region 单例和核心方法

    public delegate void UpdateDyRoleDelegate(DyRole dyRole);
    public static event UpdateDyRoleDelegate UpdateDyRoleEvent;

    public static GameCtrlBase OpenWeaponPanel()
    {
        GameObject obj = NGUITools.AddChild(UIManager.uiRoot, Resources.Load<GameObject>("UIPrefabs/MainMenu/WeaponPanel"));
        obj.name = "WeaponPanel";
        WeaponUIManager ctrl = obj.GetComponent<WeaponUIManager>();

        ctrl.Init();

        return ctrl;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Init()
    {
        dyRole = LocalDataService.GetDyRoleByStId(1);
        this["gun"].Set(LocalDataService.GetDyGunById(dyRole.gun_id).name);
        foreach (DyGun dyGun in LocalDataService.GetAllDyGuns())
        {
            AddWeapon(null, dyGun);
        }
        ShopUIManager.UpdateWeaponUIEvent += OfferWeapon;
        ShopUIManager.UpdateStoreUIWeaponListEvent += AddWeapon;
        base.Init();
    }

    /// <summary>
    /// 新枪可装备
    /// </summary>
    private void OfferWeapon(StGun stGun, DyGun dyGun)
    {
        // Kept until EquipGun; a later offer replaces it.
        newDyGun = dyGun;
        this["newgun"].Set(dyGun.name);
    }

    /// <summary>
    /// 加入武器列表
    /// </summary>
    private void AddWeapon(StGun stGun, DyGun dyGun)
    {
        gunNames.Add(dyGun.name);
        // Guns "A" and "B" show as "A、B"; the whole text is rebuilt on each add.
        this["weaponlist"].Set(string.Join("、", gunNames));
    }

    /// <summary>
    /// 装备新枪
    /// </summary>
    public void EquipGun()
    {
        // Does nothing until a gun has been offered.
        if (newDyGun == null) { return; }
        dyRole.gun_id = newDyGun.id;
        LocalDataService.UpdateDyRole(dyRole);
        this["gun"].Set(newDyGun.name);
        // Raised only after the role is saved.
        if (UpdateDyRoleEvent != null) { UpdateDyRoleEvent(dyRole); }
    }

    private void OnDestroy()
    {
        ShopUIManager.UpdateWeaponUIEvent -= OfferWeapon;
        ShopUIManager.UpdateStoreUIWeaponListEvent -= AddWeapon;
    }
    #endregion
}
