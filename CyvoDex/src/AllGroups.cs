/*
 * Dictionary of groups keyed by a byte, otherwise unchanged behaviour.
 */
using System.Collections.Generic;

namespace CyvoDex
{
    public class AllGroups : Dictionary<byte, SytemexGroup>
    {
    }
}
