/*
 * A chapter entry on the map, built from its static and saved map and reward rows. Init draws the
 * chapter number, icon and stars, and shows the lock when no saved map row exists. UpdateUI shows
 * the role's gun and can be called again when the role changes gun. A reached chapter opens its
 * mission panel, and with three stars its reward can be claimed once, which saves the material and
 * reward state and passes them to the callback.
 */
using UnityEngine;

/// <summary>
/// A chapter on the map: chapter, icon and stars; locked until reached.
/// </summary>
public class MapItem : GameCtrlBase
{
    private StMap stMap;
    private DyMap dyMap;
    private StChapterReward stChapterReward;
    private DyChapterReward dyChapterReward;
    private System.Action<StMaterial, DyMaterial> onGain3StarsReward;

    #region 单例和核心方法
    public static MapItem ShowMapItem(GameObject parent, DyRole dyRole, StMap _stMap, DyMap _dyMap, StChapterReward _stChapterReward, DyChapterReward _dyChapterReward, System.Action<StMaterial, DyMaterial> _onGain3StarsReward)
    {
        GameObject obj = NGUITools.AddChild(parent, Resources.Load<GameObject>("UIPrefabs/MainMenu/MapItem"));
        // Map id 3 gives the object "MapItem3", so each chapter's object has its own name.
        obj.name = "MapItem" + _stMap.id;
        MapItem ctrl = obj.GetComponent<MapItem>();
        ctrl.stMap = _stMap;
        ctrl.dyMap = _dyMap;
        ctrl.stChapterReward = _stChapterReward;
        ctrl.dyChapterReward = _dyChapterReward;
        ctrl.onGain3StarsReward = _onGain3StarsReward;
        // The fields are set before Init, which reads them.
        ctrl.Init();
        ctrl.UpdateUI(dyRole);

        return ctrl;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Init()
    {
        this["chapter"].Set(string.Format("第{0}章", stMap.id));
        this["icon"].Set("map" + stMap.id);
        // A saved map with 2 stars shows sprite "star2"; no saved map shows "star0".
        this["stars"].Set("star" + (dyMap == null ? 0 : dyMap.star));
        this["lock"].target.gameObject.SetActive(dyMap == null);
        base.Init();
    }

    /// <summary>
    /// 角色换枪
    /// </summary>
    public void UpdateUI(DyRole dyRole)
    {
        this["gun"].Set(LocalDataService.GetDyGunById(dyRole.gun_id).name);
    }

    /// <summary>
    /// 角色标记显示在最后到达的地图上
    /// </summary>
    public void OnMapPanelOpen()
    {
        // GetLastDyMap is read only when dyMap is set, so the map table has a row at that point.
        this["role"].target.gameObject.SetActive(dyMap != null && dyMap.id == LocalDataService.GetLastDyMap().id);
    }

    public void OpenMission()
    {
        if (dyMap != null) { MissionUIManager.OpenMissionPanel(stMap); }
    }

    /// <summary>
    /// 三星奖励: 只能领取一次
    /// </summary>
    public void Gain3StarsReward()
    {
        // A claim needs a reached chapter with at least 3 stars and an unclaimed reward row (state
        // 0).
        if (dyMap == null || dyMap.star < 3 || dyChapterReward == null || dyChapterReward.state != 0) { return; }
        // A material never owned starts as a new row with num 0, so a reward num of 5 then saves
        // 5.
        DyMaterial dyMaterial = LocalDataService.GetDyMaterialById(stChapterReward.material_id) ?? new DyMaterial { id = stChapterReward.material_id };
        dyMaterial.num += stChapterReward.num;
        LocalDataService.UpdateDyMaterial(dyMaterial);
        // The state is saved as 1 after the material, so a repeated call returns at the guard.
        dyChapterReward.state = 1;
        LocalDataService.UpdateDyChapterReward(dyChapterReward);
        onGain3StarsReward(LocalDataService.GetStMaterialById(stChapterReward.material_id), dyMaterial);
    }
    #endregion
}
