using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test: a fresh data folder, an empty scene, then the start as the player builds it.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        // Engine.Reset drops the objects of the previous test. The temporary data folder keeps
        // saved data from carrying over between tests.
        Engine.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // These statics outlive a test, so every test starts from the same values.
        PurchaseManager.shopControl = 0;
        AdPopup.watched = false;
        new GameObject("Popup Root");
        new GameObject("UI Root").AddComponent<UIManager>();
    }

    /// <summary>
    /// Throws when fewer than index + 1 objects carry the name.
    /// </summary>
    protected static GameObject Find(string name, int index = 0) => Engine.objects.FindAll(o => o.name == name)[index];
    protected static string Text(string name) => Find(name).GetComponent<UILabel>().text;
    protected static string Text(GameCtrlBase ctrl, string name) => ctrl[name].target.GetComponent<UILabel>().text;
    protected static bool Shown(GameCtrlBase ctrl, string name) => ctrl[name].target.gameObject.activeSelf;

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) { Engine.Frame(); }
    }
}
