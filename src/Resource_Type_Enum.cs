/// <summary>
/// Resource kinds for PathTool; only E_UIEffect gets a path prefix.
/// </summary>
public enum Resource_Type_Enum
{
    E_UIEffect,
}
