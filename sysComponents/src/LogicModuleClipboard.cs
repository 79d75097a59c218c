using System.Collections.Generic;

namespace sysComponents
{
    /// <summary>
    /// The logic nodes last copied in a logic sheet editor, shared by every editor so nodes copied
    /// in one scheme paste into another.
    /// </summary>
    public static class LogicModuleClipboard
    {
        private static List<object> _nodes;

        public static void SetLogicNodes(List<object> nodes)
        {
            _nodes = nodes;
        }

        public static List<object> GetLogicNodes()
        {
            return _nodes;
        }
    }
}
