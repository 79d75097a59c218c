/*
 * Pairs a request carrying a hub identifier with a mutable result that sorts outcomes into typed
 * lists. Scene entries pair an integer id with channel names, and bind entries pair a source with
 * channels. Group-style entries pair a source with unsigned 16-bit group numbers, while write and
 * translation entries pair a source with a count.
 */
using System.Collections.Generic;

namespace Zenbeto.Common.EventContracts.Warmup
{
    public record WarmupSummaryRequest(string HubIdentifier);

    public class WarmupSummaryRequestResult
    {
        public class SceneResult
        {
            public int Id { get; set; }
            public IEnumerable<string> Channels { get; set; }
        }

        public class BindResult
        {
            public string Source { get; set; }
            public IEnumerable<string> Channels { get; set; }
        }
        public class BindGroupResult
        {
            public string Source { get; set; }
            public IEnumerable<ushort> Groups { get; set; }
        }
        public class GroupResult
        {
            public string Source { get; set; }
            public IEnumerable<ushort> Groups { get; set; }
        }
        public class WriteResult
        {
            public string Source { get; set; }
            public int Count { get; set; }
        }
        public class TranslationUpdateResult
        {
            public string Source { get; set; }
            public int Count { get; set; }
        }
        /// <summary>
        /// Each list stays null until assigned, so readers must handle null as well as empty.
        /// </summary>
        public List<SceneResult> Scenes { get; set; }
        /// <summary>
        /// UnScenes, UnBinds and UnBindGroups reuse their counterparts' entry types, so only the
        /// holding list tells them apart.
        /// </summary>
        public List<SceneResult> UnScenes { get; set; }
        public List<BindResult> Binds { get; set; }
        public List<BindGroupResult> BindGroups { get; set; }
        public List<BindResult> UnBinds { get; set; }
        public List<BindGroupResult> UnBindGroups { get; set; }
        public List<GroupResult> Groups { get; set; }
        public List<WriteResult> Writes { get; set; }
        public List<TranslationUpdateResult> TranslationUpdates { get;set; }
    }
}
