/*
 * Shows a popup message under the Popup Root object, closing the box held in the static instance
 * before opening a new one. Each public ShowUp overload opens the box through the private one,
 * then sets which buttons show and which callbacks run. The button handlers play a click sound and
 * run their callback only when one is set, then close the box.
 */
using UnityEngine;


public class MessageBoxCtrl : GameCtrlBase
{
    public static MessageBoxCtrl instance = null;

    System.Action OnOkBtn, OnCloseBtn;

   

    public UIGrid _grid;

	/// <summary>
	/// Places the new box at z -1000 and plays the error sound on every call.
	/// </summary>
	private static void ShowUp(string msg)
    {
        if (instance)
        {
            instance.Close();
        }
        GameObject box = NGUITools.AddChild(GameObject.Find("Popup Root"), Resources.Load<GameObject>("UIPrefabs/MainMenu/MessageBox"));
        instance = box.GetComponent<MessageBoxCtrl>();
        instance.transform.localPosition = new Vector3(0, 0, -1000);
        instance["messagelb"].Set(msg);
        GameAudioManager.PlayBGM("ui_error");
    }



    public static void ShowUp(string msg, System.Action OnOk)
    {
        ShowUp(msg);

        instance["CloseBtn"].target.gameObject.SetActive(false);
        instance.OnOkBtn = OnOk;
        instance._grid.Reposition();
        // The ad button is offered only for messages naming either currency, and only when
        // PurchaseManager.shopControl is 1.
        if (msg.Contains("金币") || msg.Contains("火币"))
        {
            instance["ad"].target.gameObject.SetActive(PurchaseManager.shopControl == 1);
        }
    }

    public static void ShowUp(string msg, System.Action OnOk, System.Action OnClose)
    {
        ShowUp(msg);
        instance.OnOkBtn = OnOk;

        instance.OnCloseBtn = OnClose;

        instance._grid.Reposition();
    }


    public static void ShowUp(string msg, string OkBtn, System.Action OnOk)
    {
        ShowUp(msg);

        instance["CloseBtn"].target.gameObject.SetActive(false);

        instance["OkBtnLabel"].Set(OkBtn);

        instance.OnOkBtn = OnOk;
        instance._grid.Reposition();
    }

    void Start()
    {
    }


    /// <summary>
    /// The box closes even when no callback is set.
    /// </summary>
    public void OkButton()
    {
        if (OnOkBtn != null)
        {
            GameAudioManager.PlayBGM("ui_click");
            OnOkBtn();
        }
           

        Close();
    }

    public void CloseButton()
    {
        if (OnCloseBtn != null)
        {
            GameAudioManager.PlayBGM("ui_click");
            OnCloseBtn();
        }
        Close();
    }
    public void AD()
    {

        // The coin and diamond reward runs only from the ad popup's callback; this box closes at
        // once either way.
        AdPopup.ShowAdPopup(()=>
        {
            UIManager.playerInfo.coin += 1000;
            UIManager.playerInfo.diamond += 10;
            LocalDataService.UpdatePlayerInfo(UIManager.playerInfo);
            UIManager.currentCommonPanel.UpdateMoney();
        },null);
        Close();
    }
    protected override void Init()
    {
        base.Init();
    }

    public override void Close()
    {
        base.Close();
    }
}
