using UnityEngine;

/// <summary>
/// Sets a value on the widget of its target, by the value's type.
/// </summary>
public class UIBinding
{
    public Transform target;

    public UIBinding(Transform _target)
    {
        target = _target;
    }

    /// <summary>
    /// A label's text, else a sprite's name.
    /// </summary>
    public void Set(string value)
    {
        UILabel label = target.GetComponent<UILabel>();
        if (label != null) { label.text = value; }
        else { target.GetComponent<UISprite>().spriteName = value; }
    }

    public void Set(int value) { Set(value.ToString()); }

    public void Set(float value) { target.GetComponent<UIProgressBar>().value = value; }

    public void Set(Color value) { target.GetComponent<UIWidget>().color = value; }

    public void Set(Vector2 value) { target.GetComponent<UIPanel>().clipOffset = value; }

    public void Set(Vector3 value) { target.localPosition = value; }
}
