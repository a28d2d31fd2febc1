/*
 * Opens a briefing panel for one map, showing its chapter number, three star conditions, up to
 * four drop rewards, mission text and icon. OpenMissionPanel stores the map before Init because
 * InitUI reads it. The root widget is only switched on when OnEffectFinished is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionUIManager : GameCtrlBase
{

    private StMap stMap;
    private List<string> mapReward = new List<string>();

    #region 单例和核心方法
    public static void OpenMissionPanel(StMap _stMap)
    {
        GameObject obj = NGUITools.AddChild(UIManager.uiRoot, Resources.Load<GameObject>("UIPrefabs/MainMenu/MissionPanel"));
        obj.name = "MissionPanel";
        MissionUIManager ctrl = obj.GetComponent<MissionUIManager>();
        ctrl.stMap = _stMap;
        ctrl.Init();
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
        // Each drop is a comma-separated string whose first field is an item id; an empty string
        // or the text "null" hides that reward slot.
        mapReward = new List<string>() { stMap.drop1, stMap.drop2, stMap.drop3, stMap.drop4 };
        this["chapter"].Set(string.Format("第{0}章", stMap.id));
        this["star1"].Set(stMap.star1);
        this["star2"].Set(Tools.FormatSecondsToMMSS(stMap.star2) + "内完成关卡");
        this["star3"].Set("过关时血量保持在" + stMap.star3 + "%以上");
        for (int i = 0; i < mapReward.Count; i++)
        {
            if (string.IsNullOrEmpty(mapReward[i]) || mapReward[i].Equals("null")) { this["reward" + (i + 1)].target.gameObject.SetActive(false); }
            else
            {
                string[] drop = mapReward[i].Split(',');
                // Ids up to 100 are materials; larger ids are experience cards offset by 100, e.g.
                // a drop starting with 105 loads exp card 5.
                if (int.Parse(drop[0]) <= 100)
                {
                    StMaterial stMaterial = LocalDataService.GetStMaterialById(int.Parse(drop[0]));
                    this["rewardicon" + (i + 1)].Set("WeaponPart_" + stMaterial.id);
                    this["rewardname" + (i + 1)].Set(stMaterial.name_cn);
                    this["rewardquality" + (i + 1)].Set(stMaterial.qualityType);
                    this["rewardqualitycolor" + (i + 1)].Set(UIManager.LabelQualityColorList[stMaterial.quality - 1]);
                    // The quality label sits half the name label's width plus 5 to the right, at y
                    // -113.
                    this["rewardqualitypos" + (i + 1)].Set(new Vector3(this["rewardname" + (i + 1)].target.GetComponent<UILabel>().width / 2 + 5f, -113, 0));
                    this["rewardtype" + (i + 1)].Set(stMaterial.partType);
                }
                else
                {
                    StExpCard stExpCard = LocalDataService.GetStExpCardById(int.Parse(drop[0]) - 100);
                    this["rewardicon" + (i + 1)].Set("EXP" + stExpCard.id);
                    this["rewardname" + (i + 1)].Set(stExpCard.name);
                    // Exp cards take their quality text from UIManager's label list, indexed by
                    // quality minus 1.
                    this["rewardquality" + (i + 1)].Set(UIManager.UIQualityLabelList[stExpCard.quality - 1]);
                    this["rewardqualitycolor" + (i + 1)].Set(UIManager.LabelQualityColorList[stExpCard.quality - 1]);
                    this["rewardqualitypos" + (i + 1)].Set(new Vector3(this["rewardname" + (i + 1)].target.GetComponent<UILabel>().width / 2 + 5f, -113, 0));
                    this["rewardtype" + (i + 1)].Set("经验卡");
                }
            }
        }
        // Two full-width spaces indent the mission text.
        this["missioninfo"].Set("　　" + stMap.target_cn);
        this["icon"].Set("map" + stMap.id);

    }

    public void OnEffectFinished()
    {
        this["root"].target.gameObject.SetActive(true);
    }
    #endregion


}
