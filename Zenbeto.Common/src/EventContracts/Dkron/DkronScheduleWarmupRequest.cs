/*
 * Two positional records, each carrying a hub identifier string and an integer Rid.
 */
namespace Zenbeto.Common.EventContracts.Dkron;

public record DkronScheduleWarmupRequest(string HubIdentifier, int Rid);

public record IotHubWarmupProvisioningRequest(string HubIdentifier, int Rid);
