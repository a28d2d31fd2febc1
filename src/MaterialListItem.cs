/*
 * Drives one entry in a selectable material list, showing a material's quality colours, icon, name
 * and count. Selection state lives in the compose panel's selectedsMaterialCtrlList, which holds
 * one selected entry per part, so selecting an entry first unselects the earlier entry for the
 * same part and then raises onSelect.
 */
using UnityEngine;

public class MaterialListItem : GameCtrlBase
{
    private ComposeUIManager composeUI;
    public StMaterial stMaterial;
    public DyMaterial dyMaterial;
    private System.Action<StMaterial, DyMaterial> onSelect;
    public TweenScale selectTS;
    #region 单例和核心方法
    public static MaterialListItem ShowMaterial(GameObject parent, ComposeUIManager _composeUI, StMaterial _stMaterial, DyMaterial _dyMaterial, System.Action<StMaterial, DyMaterial> _onSelect)
    {
        GameObject obj = NGUITools.AddChild(parent, Resources.Load<GameObject>("UIPrefabs/MainMenu/MaterialListItem"));
        obj.name = Tools.FormatMaterialName(_stMaterial.id);
        MaterialListItem ctrl = obj.GetComponent<MaterialListItem>();
        ctrl.composeUI = _composeUI;
        ctrl.stMaterial = _stMaterial;
        ctrl.dyMaterial = _dyMaterial;
        ctrl.onSelect = _onSelect;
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
        this["quality"].Set(UIManager.UIQualityColorList[stMaterial.quality - 1]);
        this["frame"].Set(UIManager.LabelQualityColorList[stMaterial.quality - 1]);
        this["icon"].Set("WeaponPart_" + stMaterial.id);
        this["name"].Set(stMaterial.name_cn);
        this["num"].Set(dyMaterial.num);
    }

    public void UpdateMaterialCount(DyMaterial dyMaterial)
    {
        // Copies only the count into the held record; the other fields of the stored dyMaterial
        // stay as they were.
        this.dyMaterial.num = dyMaterial.num;
        this["num"].Set(dyMaterial.num);
    }

    public void Select()
    {
        // The list slot is part minus 1, so part 1 uses entry 0; reselecting the current entry
        // does nothing, not even the callback.
        if (composeUI.selectedsMaterialCtrlList[stMaterial.part - 1] == this) { return; }
        if (composeUI.selectedsMaterialCtrlList[stMaterial.part - 1] != null) { composeUI.selectedsMaterialCtrlList[stMaterial.part - 1].UnSelect(); }
        composeUI.selectedsMaterialCtrlList[stMaterial.part - 1] = this;
        this["select"].target.gameObject.SetActive(true);
        // Restarts the scale tween from its start so each selection plays it in full.
        selectTS.ResetToBeginning();
        selectTS.PlayForward();
        onSelect(stMaterial, dyMaterial);
    }

    public void UnSelect()
    {
        this["select"].target.gameObject.SetActive(false);
    }
    #endregion
}
