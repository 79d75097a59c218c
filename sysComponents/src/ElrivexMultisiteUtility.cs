using System.Linq;
using commComponents;

namespace sysComponents
{
    public static class ElrivexMultisiteUtility
    {
        /// <summary>
        /// Returns the first SysElrivexMultiSite found by the search delegate, or null when there
        /// is none.
        /// </summary>
        public static SysElrivexMultiSite GetElrivexMultisite(d_searchObjByType searchObjByType)
        {
            var nodes = searchObjByType(typeof(SysElrivexMultiSite), true);
            if (!nodes.Any())
                return null;

            return (SysElrivexMultiSite)nodes[0];
        }
    }
}
