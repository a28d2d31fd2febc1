public class PathTool
{
    /// <summary>
    /// The Resources path of a resource of that type.
    /// </summary>
    public static string GetPathByResType(Resource_Type_Enum type, string name)
    {
        return type == Resource_Type_Enum.E_UIEffect ? "New/Effect/UI/" + name : name;
    }
}
