namespace Zenbeto.HappyHome20.ObjModel
{
    /// <summary>
    /// Undefined is first, so a default or unset value reads as Undefined.
    /// </summary>
    public enum ZigbeeRole
    {
        //Ruolo del dispositivo nella rete.
        Undefined,
        Coordinator,
        Router,
        EndDevice
    }
}
