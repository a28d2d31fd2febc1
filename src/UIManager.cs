/*
 * On Awake it records its own object as the root that every panel is added under, loads the player
 * row into a static cache, and then opens the common, weapon and compose panels in that order. The
 * panels read uiRoot and playerInfo, so these two must be set first.
 */
using UnityEngine;

/// <summary>
/// On the scene's "UI Root": the start of the main menu.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static GameObject uiRoot;
    public static PlayerInfo playerInfo;
    public static CommonPanel currentCommonPanel;
    public static Color[] UIQualityColorList = { new Color(0.6f, 0.6f, 0.6f), new Color(0.2f, 0.7f, 0.2f), new Color(0.2f, 0.5f, 0.9f), new Color(0.6f, 0.3f, 0.9f), new Color(1, 0.6f, 0.1f) };
    public static Color[] LabelQualityColorList = { new Color(0.8f, 0.8f, 0.8f), new Color(0.4f, 0.9f, 0.4f), new Color(0.4f, 0.7f, 1), new Color(0.8f, 0.5f, 1), new Color(1, 0.8f, 0.3f) };
    public static string[] UIQualityLabelList = { "普通", "优秀", "精良", "史诗", "传说" };

    #region 单例和核心方法
    void Awake()
    {
        uiRoot = gameObject;
        playerInfo = LocalDataService.GetPlayerInfo();
        currentCommonPanel = CommonPanel.OpenCommonPanel();
        WeaponUIManager.OpenWeaponPanel();
        ComposeUIManager.OpenComposePanel();
    }
    #endregion
}
