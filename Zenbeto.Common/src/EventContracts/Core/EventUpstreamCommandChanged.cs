namespace Zenbeto.Common.EventContracts.Core;

/// <summary>
/// Received from upstream microservices to invoke a command
/// </summary>
public record EventUpstreamCommandChanged(
    string HubIdentifier, 
    string FunctionChannel, 
    string CommandName, 
    object[] Parameters);
