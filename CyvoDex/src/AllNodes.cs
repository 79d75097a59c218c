/*
 * Dictionary of nodes keyed by a byte, otherwise unchanged behaviour.
 */
using System.Collections.Generic;

namespace CyvoDex
{
    public class AllNodes : Dictionary<byte, SytemexNode>
    {
    }
}
