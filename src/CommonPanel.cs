/*
 * Opens the money bar prefab under the UI root and fills its coin, diamond and weaponpiece labels
 * from the player's cached info; UpdateMoney can be called again after that info changes.
 */
using UnityEngine;

/// <summary>
/// Money bar: coin, fire coins (diamond) and weapon pieces.
/// </summary>
public class CommonPanel : GameCtrlBase
{
    #region 单例和核心方法
    public static CommonPanel OpenCommonPanel()
    {
        GameObject obj = NGUITools.AddChild(UIManager.uiRoot, Resources.Load<GameObject>("UIPrefabs/MainMenu/CommonPanel"));
        obj.name = "CommonPanel";
        CommonPanel ctrl = obj.GetComponent<CommonPanel>();

        ctrl.Init();

        return ctrl;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Init()
    {
        UpdateMoney();
        // Values are set before base.Init starts the slide-in tween.
        base.Init();
    }

    public void UpdateMoney()
    {
        this["coin"].Set(UIManager.playerInfo.coin);
        this["diamond"].Set(UIManager.playerInfo.diamond);
        this["weaponpiece"].Set(UIManager.playerInfo.weaponpiece);
    }
    #endregion
}
