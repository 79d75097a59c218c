/*
 * Plain data classes nested three levels deep: named rooms keyed by string, each with named
 * objects keyed by string, and each object holding a type string and a list of commands that pair
 * a command name with an integer KNX group.
 */
using Ionic.Zlib;
using System.Collections.Generic;
using commComponents;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Newtonsoft.Json;
using sysComponents.Resources;

namespace sysComponents
{
    public class SysEtsBinding
    {
        public Dictionary<string, EtsRoom> etsRooms { get; set; }
    }
    public class EtsRoom
    {
        public string name { get; set; }
        public Dictionary<string, EtsObject> etsObjects { get; set; }
    }

    public class EtsObject
    {
        public string name { get; set; }
        public string obj_type { get; set; } 
        public List<EtsObjectCommand> commands { get; set; }
    }

    public class EtsObjectCommand
    {
        public string command { get; set; }
        public int knx_group { get; set; }
    }
}
