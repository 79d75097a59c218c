/*
 * Match holding a list of other Match conditions; because it is itself a Match, sets can nest.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using System.Collections.Generic;

    public class Or : Match
    {
        public List<Match> Set { get; set; }
    }
}
