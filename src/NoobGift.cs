/*
 * Opens the gift panel under the UI root without calling Init, and on closing spawns the upgrade
 * success effect before the base close runs.
 */
using UnityEngine;

public class NoobGift : GameCtrlBase
{
    #region 单例和核心方法
    public static GameCtrlBase OpenNoobGift()
    {
        GameObject obj = NGUITools.AddChild(UIManager.uiRoot, Resources.Load<GameObject>("UIPrefabs/MainMenu/NoobGift"));
        obj.name = "NoobGift";
        NoobGift ctrl = obj.GetComponent<NoobGift>();

        return ctrl;
    }

    public override void Close()
    {
        NGUITools.AddChild(UIManager.uiRoot, Resources.Load<GameObject>(PathTool.GetPathByResType(Resource_Type_Enum.E_UIEffect, "Effect_UpgradeSuccess")));
        base.Close();
    }
    #endregion
}
