using System.IO;
using SQLite;
using UnityEngine;
using Xunit;

public class MapTest : GameTest
{
    static MapItem Item(int id) { return Find("MapItem" + id).GetComponent<MapItem>(); }

    [Theory]
    [InlineData(2, 550)]
    [InlineData(18, 9068)]
    public void TheMapScrollsToTheLastReachedMapAndShowsTheRoleOnceOpen(int last, float offset)
    {
        // The row goes into the fresh database before the map opens, so the map starts from that
        // last reached map.
        new SQLiteConnection(Path.Combine(Application.persistentDataPath, "game.db")).InsertOrReplace(new DyMap { id = last });
        MapUIManager map = (MapUIManager)MapUIManager.OpenMapPanel();
        // The clip offset and the panel x mirror each other: an offset of 550 goes with x = -550,
        // and 9068 with -9068.
        Assert.Equal(offset, map["mapPanelOffset"].target.GetComponent<UIPanel>().clipOffset.x);
        Assert.Equal(-offset, map["mapPanelPos"].target.localPosition.x);
        Assert.Equal(new[] { "第1章", "AK47" }, new[] { Text(Item(1), "chapter"), Text(Item(1), "gun") });
        Assert.True(Shown(Item(3), "lock"));
        // The role is still hidden after 29 frames. After 31 it shows on map 2 only when map 2 is
        // the last one reached.
        Frames(29);
        Assert.False(Shown(Item(2), "role"));
        Frames(2);
        Assert.Equal(last == 2, Shown(Item(2), "role"));
    }

    [Fact]
    public void EquippingShowsTheNewGunOnTheMapUntilItCloses()
    {
        MapUIManager map = (MapUIManager)MapUIManager.OpenMapPanel();
        ((ShopUIManager)ShopUIManager.OpenShopPanel()).BuyWeapon("2");
        WeaponUIManager page = Find("WeaponPanel").GetComponent<WeaponUIManager>();
        page.EquipGun();
        Assert.Equal("M4A1", Text(Item(3), "gun"));
        map.Close();
        page.EquipGun(); // a closed map still hooked would throw on its destroyed items
    }

    [Fact]
    public void AReachedMapOpensItsMissionShownWhenTheEffectEnds()
    {
        MapUIManager.OpenMapPanel();
        // Map 3 is locked, so no mission panel may open.
        Item(3).OpenMission();
        Assert.DoesNotContain(Engine.objects, o => o.name == "MissionPanel");
        Item(1).OpenMission();
        MissionUIManager mission = Find("MissionPanel").GetComponent<MissionUIManager>();
        Assert.Equal(new[] { "第1章", "03:00内完成关卡", "过关时血量保持在50%以上", "　　消灭营地里的敌人。" }, new[] { Text(mission, "chapter"), Text(mission, "star2"), Text(mission, "star3"), Text(mission, "missioninfo") });
        Assert.Equal(new[] { "红点瞄准镜", "瞄准镜", "初级经验卡", "经验卡", "普通" }, new[] { Text(mission, "rewardname1"), Text(mission, "rewardtype1"), Text(mission, "rewardname2"), Text(mission, "rewardtype2"), Text(mission, "rewardquality2") });
        // Worked value: 55 matches the 5 * 20 / 2 + 5 quality offset checked on the compose slot.
        Assert.Equal(new Vector3(55, -113, 0), mission["rewardqualitypos1"].target.localPosition);
        Assert.False(Shown(mission, "reward3") || Shown(mission, "reward4") || Shown(mission, "root"));
        // The mission root stays hidden until the effect ends, 31 frames in.
        Frames(31);
        Assert.True(Shown(mission, "root"));
    }

    [Fact]
    public void TheThreeStarRewardIsTakenOnceAndReachesTheComposePage()
    {
        MapUIManager.OpenMapPanel();
        Item(2).Gain3StarsReward();
        Item(1).Gain3StarsReward();
        // A second claim on map 1 must add nothing, and state 1 marks the reward as taken.
        Item(1).Gain3StarsReward();
        Assert.Equal((3, 1), (LocalDataService.GetDyMaterialById(1).num, LocalDataService.GetDyMaterialById(2).num));
        Assert.Equal(1, LocalDataService.GetDyChapterRewardById(1).state);
        // The compose list must show the new count without being reopened.
        Assert.Equal("3", Text(Find("Material1").GetComponent<MaterialListItem>(), "num"));
    }
}
