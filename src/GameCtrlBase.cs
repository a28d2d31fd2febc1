using UnityEngine;

/// <summary>
/// Base of every screen and item: this["name"] binds the first object of that name below it.
/// </summary>
public class GameCtrlBase : MonoBehaviour
{
    public TweenPosition tweenPos;

    #region 单例和核心方法
    public UIBinding this[string name]
    {
        get { return new UIBinding(FindChild(transform, name)); }
    }

    /// <summary>
    /// Depth first, inactive objects too.
    /// </summary>
    private static Transform FindChild(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            Transform found = child.gameObject.name == name ? child : FindChild(child, name);
            if (found != null) { return found; }
        }
        return null;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected virtual void Init()
    {
        if (tweenPos != null) { tweenPos.PlayForward(); }
    }

    public virtual void Close()
    {
        Destroy(gameObject);
    }
    #endregion
}
