/*
 * Message asking for the functional channels of the hub named by HubIdentifier.
 */
namespace Zenbeto.Common.EventContracts.Configuration;

public record ConfigurationFunctionalChannelsRequest(string HubIdentifier);
