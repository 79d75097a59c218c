namespace Zenbeto.Common.EventContracts.Core;

/// <summary>
/// Generic event structure that can be used to represent various events in the system.
/// </summary>
public class EventGeneric
{
    public EventGeneric(string HubIdentifier, string FunctionChannel, uint Endpoint)
    {
        this.HubIdentifier = HubIdentifier;
        this.FunctionChannel = FunctionChannel;
        this.Endpoint = Endpoint;
    }

    /// <summary>
    /// Leaves HubIdentifier and FunctionChannel null and Endpoint 0 until they are set.
    /// </summary>
    public EventGeneric()
    {
    }

    public string HubIdentifier { get; set; }

    public string FunctionChannel { get; set; }
    
    /// <summary>
    ///  Endpoint identifier, associated with the function channel, within the HubIdentifier
    /// </summary>
    public uint Endpoint { get; set; }
}
