/*
 * Message reporting, for one hub identifier, whether an update is available and whether a forced
 * update is available.
 */
namespace Zenbeto.Common.EventContracts.Core
{
    public record EventAvailableUpdates
    {
        public string HubIdentifier { get; init; }

        public bool AvailableUpdate { get; init; }

        public bool AvailableForcedUpdate { get; init; }

        /// <summary>
        /// The two flags are set independently, and nothing here stops a forced update being
        /// flagged while AvailableUpdate is false.
        /// </summary>
        public EventAvailableUpdates(string hubIdentifier, bool availableUpdate, bool availableForcedUpdate)
        {
            HubIdentifier = hubIdentifier;
            AvailableUpdate = availableUpdate;
            AvailableForcedUpdate = availableForcedUpdate;
        }
    }
}
