/*
 * Builds the compose page: five part slots in slotGrid and one list item for each owned material
 * in materialGrid. Picking a slot's part type filters the material list to that part, and picking
 * a material shows it in the slot of its part. While the page exists it listens to MapUIManager's
 * material event to refresh or add list items, and it drops the listener on destroy.
 */
using UnityEngine;

/// <summary>
/// Compose page: five part slots and the owned materials; one material can be picked a part.
/// </summary>
public class ComposeUIManager : GameCtrlBase
{
    /// <summary>
    /// Indexed by part minus one, so part 1 is index 0.
    /// </summary>
    public MaterialListItem[] selectedsMaterialCtrlList = new MaterialListItem[5];
    private MaterialInfoItem[] materialInfoList = new MaterialInfoItem[5];

    #region 单例和核心方法
    public static GameCtrlBase OpenComposePanel()
    {
        GameObject obj = NGUITools.AddChild(UIManager.uiRoot, Resources.Load<GameObject>("UIPrefabs/MainMenu/ComposePanel"));
        obj.name = "ComposePanel";
        ComposeUIManager ctrl = obj.GetComponent<ComposeUIManager>();

        ctrl.Init();

        return ctrl;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Init()
    {
        for (int i = 0; i < materialInfoList.Length; i++)
        {
            materialInfoList[i] = MaterialInfoItem.ShowMaterial(this["slotGrid"].target.gameObject, i, null, SelectMaterialType, OnRemoveMaterial);
        }
        foreach (DyMaterial dyMaterial in LocalDataService.GetAllDyMaterials())
        {
            AddMaterial(LocalDataService.GetStMaterialById(dyMaterial.id), dyMaterial);
        }
        MapUIManager.UpdateMaterialEvent += UpdateMaterial;
        base.Init();
    }

    private void AddMaterial(StMaterial stMaterial, DyMaterial dyMaterial)
    {
        MaterialListItem.ShowMaterial(this["materialGrid"].target.gameObject, this, stMaterial, dyMaterial, OnSelectMaterial);
    }

    /// <summary>
    /// 只显示该部位的材料, part 从1开始
    /// </summary>
    private void SelectMaterialType(string part)
    {
        Transform grid = this["materialGrid"].target;
        for (int i = 0; i < grid.childCount; i++)
        {
            // The part arrives as text, for example "2"; a child stays shown only if its
            // material's part equals 2, then the grid closes the gaps.
            grid.GetChild(i).gameObject.SetActive(grid.GetChild(i).GetComponent<MaterialListItem>().stMaterial.part == int.Parse(part));
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void OnSelectMaterial(StMaterial stMaterial, DyMaterial dyMaterial)
    {
        // A material of part 3 fills the slot at index 2.
        materialInfoList[stMaterial.part - 1].UpdateUI(stMaterial, dyMaterial);
    }

    private void OnRemoveMaterial(int part)
    {
        selectedsMaterialCtrlList[part - 1].UnSelect();
        selectedsMaterialCtrlList[part - 1] = null;
    }

    /// <summary>
    /// 材料数量变化: 更新条目, 没有则新增
    /// </summary>
    private void UpdateMaterial(StMaterial stMaterial, DyMaterial dyMaterial)
    {
        // List items are named by material id, so id 7 is "Material7", and a material already
        // listed updates its count in place.
        Transform item = this["materialGrid"].target.Find(Tools.FormatMaterialName(stMaterial.id));
        if (item != null) { item.GetComponent<MaterialListItem>().UpdateMaterialCount(dyMaterial); }
        else { AddMaterial(stMaterial, dyMaterial); }
    }

    private void OnDestroy()
    {
        MapUIManager.UpdateMaterialEvent -= UpdateMaterial;
    }
    #endregion
}
