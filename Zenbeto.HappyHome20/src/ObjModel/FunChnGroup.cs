/*
 * Plain data holder for a named group with a numeric Id, room and mode, without logic.
 */
namespace Zenbeto.HappyHome20.ObjModel
    {
        public class FunChnGroup
        {
            public string Name { get; set; }
            public ushort Id { get; set; }
            public string Room { get; set; }

            public string Mode { get; set; }
        }
    }
