/*
 * Builds the map selection panel: it loads the role and every map with its chapter rewards, spawns
 * one MapItem per map under the mapGrid widget and scrolls to the last map. While alive it
 * forwards role updates from the weapon and equipment panels to each MapItem, and OnDestroy
 * removes those handlers. Three-star reward claims from an item are re-raised through the static
 * UpdateMaterialEvent.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapUIManager : GameCtrlBase
{

    private DyRole dyRole;
    /// <summary>
    /// Filled once by ShowMapList in map order; role refreshes and the open notice both walk this
    /// list.
    /// </summary>
    private List<MapItem> mapList = new List<MapItem>();

    #region 单例和核心方法

    public delegate void UpdateMaterialDelegate(StMaterial stMaterial, DyMaterial dyMaterial);
    public static event UpdateMaterialDelegate UpdateMaterialEvent;

    /// <summary>
    /// Runs Init before returning, so the map list already exists when the caller gets the
    /// controller.
    /// </summary>
    public static GameCtrlBase OpenMapPanel()
    {
        GameObject obj = NGUITools.AddChild(UIManager.uiRoot, Resources.Load<GameObject>("UIPrefabs/MainMenu/MapPanel"));
        obj.name = "MapPanel";
        MapUIManager ctrl = obj.GetComponent<MapUIManager>();

        ctrl.Init();

        return ctrl;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Init()
    {
        ShowMapList();
        WeaponUIManager.UpdateDyRoleEvent += UpdateDyRole;
        EquipmentUIManager.UpdateDyRoleEvent += UpdateDyRole;
        // Items get OnMapPanelOpen only when the opening tween finishes, not during Init.
        tweenPos.AddOnFinished(new EventDelegate(OnMapPanelOpen));
        base.Init();
    }

    /// <summary>
    /// 生成地图列表
    /// </summary>
    private void ShowMapList()
    {
        dyRole = LocalDataService.GetDyRoleByStId(1);
        StMap[] stMaps = LocalDataService.GetAllStMaps();
        for (int i = 0; i < stMaps.Length; i++)
        {
            DyMap dyMap = LocalDataService.GetDyMapById(stMaps[i].id);
            StChapterReward stChapterReward = LocalDataService.GetStChapterRewardById(stMaps[i].id);
            DyChapterReward dyChapterReward = LocalDataService.GetDyChapterRewardById(stMaps[i].id);
            mapList.Add(MapItem.ShowMapItem(this["mapGrid"].target.gameObject, dyRole, stMaps[i], dyMap, stChapterReward, dyChapterReward, OnGain3StarsReward));
        }
        DyMap lastDyMap = LocalDataService.GetLastDyMap();
        // Maps up to id 17 scroll 550 per earlier map, e.g. id 3 gives 1100; higher ids are held
        // at 9068. The next line uses the same values negated, so offset and position move
        // together.
        this["mapPanelOffset"].Set(lastDyMap.id <= 17 ? new Vector2(550 * (lastDyMap.id - 1), 0) : new Vector2(9068, 0));
        this["mapPanelPos"].Set(lastDyMap.id <= 17 ? new Vector3(-550 * (lastDyMap.id - 1), 0, 0) : new Vector3(-9068, 0, 0));
    }

    /// <summary>
    ///更新角色
    /// </summary>
    private void UpdateDyRole(DyRole dyRole)
    {
        for (int i = 0; i < mapList.Count; i++)
        {
            mapList[i].UpdateUI(dyRole);
        }
    }

    /// <summary>
    /// 获取三星奖励回调
    /// </summary>
    private void OnGain3StarsReward(StMaterial stMaterial, DyMaterial dyMaterial)
    {
        UpdateMaterialEvent(stMaterial, dyMaterial);
    }

    /// <summary>
    /// 地图面板打开中回调
    /// </summary>
    private void OnMapPanelOpen()
    {
        if (mapList.Count > 0)
        {
            for (int i = 0; i < mapList.Count; i++)
            {
                mapList[i].OnMapPanelOpen();
            }
        }
    }

    private void OnDestroy()
    {
        WeaponUIManager.UpdateDyRoleEvent -= UpdateDyRole;
        EquipmentUIManager.UpdateDyRoleEvent -= UpdateDyRole;
    }
    #endregion
}
