using System;

namespace Zenbeto.HappyHome20.ObjModel
{
    /// <summary>
    /// Id is UInt16, so group identifiers range 0 to 65535; default Name is null.
    /// </summary>
    public struct ZigbeeGroup
    {
        //Dettaglio dei gruppi a cui il dispositivo può essere assegnato
        public UInt16 Id;
        public string Name;
    }
}
