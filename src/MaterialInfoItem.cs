/*
 * Drives one slot of a material compose view, showing either an empty placeholder labelled with a
 * part type or a chosen material with its name, quality colour and icon. ShowMaterial sets the
 * index, material, callbacks and cancel-button flag before Init reads them. UpdateUI fills the
 * slot, Remove empties it and can report the removed part through onRemove, and ComposeAnimation
 * and Clear drive and reset the progress bar and result marker.
 */
using System.Collections;
using UnityEngine;

public class MaterialInfoItem : GameCtrlBase
{
    /// <summary>
    /// Position of the slot; it picks the placeholder label from typeList and is reported one-based
    /// by SelectMaterialType.
    /// </summary>
    private int index;
    public StMaterial stMaterial;
    public DyMaterial dyMaterial;
    /// <summary>
    /// Placeholder labels indexed by slot index, so index must lie between 0 and 4.
    /// </summary>
    string[] typeList = { "瞄准镜", "控制器", "枪管", "弹匣", "枪体" };
    private System.Action<string> onClick;
    private System.Action<int> onRemove;
    private bool needCancelBtn;

    #region 单例和核心方法
    public static MaterialInfoItem ShowMaterial(GameObject parent, int _index, StMaterial _stMaterial, System.Action<string> _onClick, System.Action<int> _onRemove, bool _needCancelBtn = true)
    {
        GameObject obj = NGUITools.AddChild(parent, Resources.Load<GameObject>("UIPrefabs/MainMenu/MaterialInfoItem"));
        obj.name = "MaterialInfoItem";
        MaterialInfoItem ctrl = obj.GetComponent<MaterialInfoItem>();
        ctrl.index = _index;
        ctrl.stMaterial = _stMaterial;
        ctrl.onClick = _onClick;
        ctrl.onRemove = _onRemove;
        ctrl.needCancelBtn = _needCancelBtn;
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
        // A null material gives the empty state: type label shown, info hidden, no cancel button,
        // black base.
        if (stMaterial == null)
        {
            this["info"].target.gameObject.SetActive(false);
            this["typebase"].Set(typeList[index]);
            this["typebase"].target.gameObject.SetActive(true);
            this["btn_cancel"].target.gameObject.SetActive(false);
            this["base"].Set(Color.black);
        }
        else
        {
            this["info"].target.gameObject.SetActive(true);
            this["typebase"].target.gameObject.SetActive(false);
            this["btn_cancel"].target.gameObject.SetActive(needCancelBtn);
            // Quality is one-based, so quality 1 picks colour list entry 0.
            this["base"].Set(UIManager.UIQualityColorList[stMaterial.quality - 1]);
        }
    }

    public void UpdateUI(StMaterial _stMaterial, DyMaterial _dyMaterial)
    {
        stMaterial = _stMaterial;
        dyMaterial = _dyMaterial;
        this["info"].target.gameObject.SetActive(true);
        this["name"].Set(stMaterial.name_cn);
        this["type"].Set(stMaterial.partType);
        this["typebase"].target.gameObject.SetActive(false);
        this["quality"].Set(stMaterial.qualityType);
        this["qualitycolor"].Set(UIManager.UIQualityColorList[stMaterial.quality - 1]);
        // Places the quality label half the name label's width plus 5 to the right, e.g. a width
        // of 80 puts it at x 45.
        this["qualitypos"].Set(new Vector3(this["name"].target.GetComponent<UILabel>().width / 2 + 5f, -5, 0));
        this["base"].Set(UIManager.UIQualityColorList[stMaterial.quality - 1]);
        this["icon"].Set("WeaponPart_" + stMaterial.id);
        this["btn_cancel"].target.gameObject.SetActive(true);
    }

    /// <summary>
    /// 选择材料类型
    /// </summary>
    public void SelectMaterialType()
    {
        // Reports the slot as a one-based string, e.g. index 2 sends "3".
        onClick((index + 1).ToString());
    }

    /// <summary>
    /// 取消材料
    /// </summary>
    public void RemoveMaterial()
    {
        Remove(true);
    }

    public void Remove(bool needOnRemove)
    {
        // Reads stMaterial.part before the fields are cleared, so with needOnRemove true the slot
        // must hold a material.
        if (needOnRemove) { onRemove(stMaterial.part); }
        stMaterial = null;
        dyMaterial = null;
        this["info"].target.gameObject.SetActive(false);
        this["typebase"].target.gameObject.SetActive(true);
        this["btn_cancel"].target.gameObject.SetActive(false);
        this["base"].Set(Color.black);
    }

    /// <summary>
    /// Coroutine that raises progress by about one thirtieth at each frame end, so the bar fills in
    /// about 30 frames, then shows the success or failure marker, spawns the matching effect and
    /// waits half a second before ending.
    /// </summary>
    public IEnumerator ComposeAnimation(bool isSuccessed)
    {
        float progress = 0;
        while (progress < 1)
        {
            progress += 0.033333333f;
            this["progress"].Set(progress);
            yield return new WaitForEndOfFrame();
        }
        this[isSuccessed ? "successed" : "failed"].target.gameObject.SetActive(true);
        NGUITools.AddChild(gameObject, Resources.Load<GameObject>(isSuccessed ? "New/Effect/UI/Effect_SuccessCompose" : "New/Effect/UI/Effect_FailedCompose"));
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Resets what ComposeAnimation left showing so the slot can animate again.
    /// </summary>
    public void Clear()
    {
        this["progress"].Set(0f);
        this["successed"].target.gameObject.SetActive(false);
        this["failed"].target.gameObject.SetActive(false);
    }
    #endregion
}
