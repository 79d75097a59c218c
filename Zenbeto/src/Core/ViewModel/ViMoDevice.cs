namespace Zenbeto.Core.ViewModel
{
    /// <summary>
    /// A device listed by IPermissionService.IotDevices; no caller reads its members yet.
    /// </summary>
    public class ViMoDevice
    {
    }
}
