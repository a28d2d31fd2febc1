/// <summary>
/// Equipment screen: only its role event is part of this code.
/// </summary>
public class EquipmentUIManager : GameCtrlBase
{
    public delegate void UpdateDyRoleDelegate(DyRole dyRole);
    public static event UpdateDyRoleDelegate UpdateDyRoleEvent;
}
