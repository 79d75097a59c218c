namespace Zenbeto.Common.EventContracts.Core;

/// <summary>
/// Localized device event structure that can be used to represent various events in the system.
/// </summary>
public class EventLocalizedDevice
{
    public EventLocalizedDevice(string HubIdentifier, string FunctionChannel, uint Endpoint)
    {
        this.HubIdentifier = HubIdentifier;
        this.FunctionChannel = FunctionChannel;
        this.Endpoint = Endpoint;
    }

    /// <summary>
    /// Leaves HubIdentifier and FunctionChannel null and Endpoint 0 until they are set.
    /// </summary>
    public EventLocalizedDevice()
    {
    }

    public string HubIdentifier { get; set; }

    public string FunctionChannel { get; set; }

    /// <summary>
    ///  Endpoint identifier, associated with the function channel, within the HubIdentifier
    /// </summary>
    public uint Endpoint { get; set; }
}
