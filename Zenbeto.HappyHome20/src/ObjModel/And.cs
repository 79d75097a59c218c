/*
 * A Match subtype that holds a list of child Match objects in Set.
 */
using Zenbeto.HappyHome20.ObjModel;
using System.Collections.Generic;

namespace Zenbeto.HappyHome20.ObjModel
{
	public class And : Match
    {
        public List<Match> Set { get; set; }
    }
}
