using UnityEngine;
using Xunit;

public class PopupTest : GameTest
{
    [Theory]
    [InlineData(0, "金币不足!", false)]
    [InlineData(1, "火币不足!", true)]
    [InlineData(1, "碎片不足!", false)]
    public void AnOkBoxShowsInFrontAndRunsItsCallback(int shopControl, string msg, bool ad)
    {
        PurchaseManager.shopControl = shopControl;
        string heard = null;
        // The callback reads the clip when it runs, so the click sound must already be playing by
        // then.
        MessageBoxCtrl.ShowUp(msg, () => heard = GameAudioManager.audioSource.clip.name);
        MessageBoxCtrl box = MessageBoxCtrl.instance;
        Assert.Same(GameObject.Find("Popup Root").transform, box.transform.parent);
        // z = -1000 keeps the box in front of the rest of the popup root.
        Assert.Equal(-1000, box.transform.localPosition.z);
        Assert.Equal("ui_error", GameAudioManager.audioSource.clip.name);
        // The ad button shows only with shopControl 1, and only for the fire-coin shortage, not
        // the piece shortage.
        Assert.Equal((msg, false, ad), (Text(box, "messagelb"), Shown(box, "CloseBtn"), Shown(box, "ad")));
        box.OkButton();
        Assert.Equal("ui_click", heard);
        // A destroyed Unity object compares false.
        Assert.False(box);
    }

    [Fact]
    public void CloseCallbackOkLabelAndANewBoxReplacingTheOld()
    {
        bool closed = false;
        MessageBoxCtrl.ShowUp("a", () => { }, () => closed = true);
        MessageBoxCtrl box = MessageBoxCtrl.instance;
        Assert.True(Shown(box, "CloseBtn"));
        box.CloseButton();
        Assert.True(closed && !box);
        MessageBoxCtrl.ShowUp("b", "好的", null);
        box = MessageBoxCtrl.instance;
        Assert.Equal("好的", Text(box, "OkBtnLabel"));
        // Showing a new box destroys the one already open.
        MessageBoxCtrl.ShowUp("c", null);
        Assert.False(box);
        MessageBoxCtrl.instance.OkButton();
        Assert.False(MessageBoxCtrl.instance);
    }

    [Theory]
    [InlineData(false, 1000)]
    [InlineData(true, 2000)]
    public void TheAdButtonClosesAndGrantsOnlyForAWatchedAd(bool watched, int coin)
    {
        AdPopup.watched = watched;
        MessageBoxCtrl.ShowUp("金币不足!", null);
        MessageBoxCtrl.instance.AD();
        Assert.False(MessageBoxCtrl.instance);
        // A new game starts with 1000 coins, and only a watched ad adds 1000 more.
        Assert.Equal(coin, LocalDataService.GetPlayerInfo().coin);
        Assert.Equal(coin.ToString(), Text("coin"));
    }

    [Fact]
    public void TheGiftClosesWithTheUpgradeEffect()
    {
        GameCtrlBase gift = NoobGift.OpenNoobGift();
        gift.Close();
        Assert.False(gift);
        Assert.NotNull(UIManager.uiRoot.transform.Find("Effect_UpgradeSuccess"));
    }

    [Fact]
    public void TheMaskGoesAfterFiveSecondsOrWithTheNetwork()
    {
        GameObject mask = new GameObject("mask");
        mask.AddComponent<NetworkRequestMask>();
        // 150 frames make up the five seconds: the mask survives frame 149 and goes on frame 150.
        Frames(149);
        Assert.True(mask);
        Frames(1);
        Assert.False(mask);
        mask = new GameObject("mask");
        mask.AddComponent<NetworkRequestMask>();
        // Losing the network removes the mask on the very next frame.
        Application.internetReachability = NetworkReachability.NotReachable;
        Frames(1);
        Assert.False(mask);
    }
}
