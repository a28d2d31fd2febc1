using System.Linq;
using UnityEngine;
using Xunit;

public class ComposeTest : GameTest
{
    /// <summary>
    /// Every slot shares the name "MaterialInfoItem", so k picks the k-th one in Engine.objects
    /// order.
    /// </summary>
    static MaterialInfoItem Slot(int k) { return Find("MaterialInfoItem", k).GetComponent<MaterialInfoItem>(); }
    /// <summary>
    /// List items are looked up by the name Tools.FormatMaterialName gives an id, so that naming
    /// must stay in step with the list.
    /// </summary>
    static MaterialListItem Item(int id) { return Find(Tools.FormatMaterialName(id)).GetComponent<MaterialListItem>(); }

    [Fact]
    public void EmptySlotsShowTheirPartAndPickThatPartInTheList()
    {
        Assert.Equal(new[] { "瞄准镜", "控制器", "枪管", "弹匣", "枪体" }, new[] { 0, 1, 2, 3, 4 }.Select(k => Text(Slot(k), "typebase")));
        Assert.False(Shown(Slot(2), "info"));
        // Asking slot 2 for its part filters the list to that part: item 3 shows and item 1 hides.
        Slot(2).SelectMaterialType();
        Assert.True(Item(3).gameObject.activeSelf);
        Assert.False(Item(1).gameObject.activeSelf);
    }

    [Fact]
    public void EachOwnedMaterialIsListed()
    {
        Assert.Equal(UIManager.LabelQualityColorList[1], Item(2)["frame"].target.GetComponent<UISprite>().color);
        Assert.Equal("WeaponPart_2", Item(2)["icon"].target.GetComponent<UISprite>().spriteName);
        Assert.Equal(new[] { "战术控制器", "1" }, new[] { Text(Item(2), "name"), Text(Item(2), "num") });
    }

    [Fact]
    public void SelectFillsThePartSlotAndKeepsOneMarkAPart()
    {
        Item(1).Select();
        Assert.True(Shown(Item(1), "select"));
        Assert.Equal(new[] { "红点瞄准镜", "瞄准镜", "普通" }, new[] { Text(Slot(0), "name"), Text(Slot(0), "type"), Text(Slot(0), "quality") });
        // Worked value: 5 * 20 / 2 + 5 = 55, the same x the mission reward quality label uses.
        Assert.Equal(5 * 20 / 2 + 5, Slot(0)["qualitypos"].target.localPosition.x);
        Assert.True(Shown(Slot(0), "btn_cancel"));
        Item(6).Select();
        Assert.False(Shown(Item(1), "select"));
        Assert.Equal("全息瞄准镜", Text(Slot(0), "name"));
        Slot(0).Remove(false);
        // Once Remove(false) has emptied slot 0, selecting item 6 again must leave the slot empty.
        Item(6).Select();
        Assert.False(Shown(Slot(0), "info"));
    }

    [Fact]
    public void RemoveEmptiesTheSlotAndUnmarksItsItem()
    {
        Item(3).Select();
        Slot(2).RemoveMaterial();
        Assert.False(Shown(Slot(2), "info"));
        Assert.False(Shown(Item(3), "select"));
        Assert.Equal(Color.black, Slot(2)["base"].target.GetComponent<UISprite>().color);
    }

    [Theory]
    [InlineData(true, "successed", "Effect_SuccessCompose")]
    [InlineData(false, "failed", "Effect_FailedCompose")]
    public void ComposeAnimationFillsTheBarThenShowsTheResult(bool isSuccessed, string result, string effect)
    {
        Slot(0).StartCoroutine(Slot(0).ComposeAnimation(isSuccessed));
        // After 14 frames the bar is half full (checked to two decimals) and the result is still
        // hidden. It appears by frame 31.
        Frames(14);
        Assert.Equal(0.5f, Slot(0)["progress"].target.GetComponent<UIProgressBar>().value, 2);
        Assert.False(Shown(Slot(0), result));
        Frames(17);
        Assert.True(Shown(Slot(0), result));
        Assert.NotNull(Slot(0).transform.Find(effect));
        // Clear must hide the result that the animation turned on.
        Slot(0).Clear();
        Assert.False(Shown(Slot(0), result));
    }
}
