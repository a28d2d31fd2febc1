// NGUI replacement: the toolkit is not to be had here. Small working widgets, only what this code calls.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject obj = Object.Instantiate(prefab);
        obj.transform.SetParent(parent.transform);
        return obj;
    }
}

public class UIWidget : MonoBehaviour
{
    public Color color = new Color(1, 1, 1);
}

public class UILabel : UIWidget
{
    public string text = "";
    public int fontSize = 20;
    public int width { get { return text.Length * fontSize; } }
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}

public class UIGrid : MonoBehaviour
{
    public float cellHeight = 100;

    /// <summary>
    /// Lays active children in one column, cellHeight apart from the top; NGUI's UIGrid also uses
    /// cellWidth, arrangement and maxPerLine.
    /// </summary>
    public void Reposition()
    {
        int row = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf) { transform.GetChild(i).localPosition = new Vector3(0, -cellHeight * row++, 0); }
        }
    }
}

public class UIProgressBar : MonoBehaviour
{
    private float current;
    public float value { get { return current; } set { current = System.Math.Clamp(value, 0f, 1f); } }
}

public class EventDelegate
{
    private System.Action callback;
    public EventDelegate(System.Action callback) { this.callback = callback; }
    public void Execute() { callback(); }
}

public class UITweener : MonoBehaviour
{
    public float duration = 1;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float factor;

    public void PlayForward() { enabled = true; }

    public void ResetToBeginning() { factor = 0; }

    public void AddOnFinished(EventDelegate del) { onFinished.Add(del); }

    protected void Update()
    {
        factor += Time.deltaTime / duration;
        if (factor < 1) { return; }
        factor = 1;
        enabled = false;
        foreach (EventDelegate del in onFinished.ToArray()) { del.Execute(); }
    }
}

/// <summary>
/// Moves nothing here and only times onFinished; NGUI's TweenPosition moves localPosition.
/// </summary>
public class TweenPosition : UITweener { }

public class TweenScale : UITweener { }
