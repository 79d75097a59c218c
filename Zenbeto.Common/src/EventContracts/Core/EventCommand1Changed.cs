namespace Zenbeto.Common.EventContracts.Core;

/// <summary>
///  Message received from the driver to invoke a command
/// </summary>
public record EventCommand1Changed(string HubIdentifier, string FunctionChannel, string CommandName, byte[] Payload);
