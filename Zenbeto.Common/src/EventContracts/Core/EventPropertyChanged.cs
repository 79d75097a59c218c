using System.Diagnostics.CodeAnalysis;

namespace Zenbeto.Common.EventContracts.Core;

/// <summary>
/// Message received from the driver to report a value
/// </summary>
/// <remarks>Can contain multiple values: bit flags</remarks>
public class EventPropertyChanged
{
    public EventPropertyChanged(string HubIdentifier, string FunctionChannel, string PropertyName, object Value)
    {
        this.HubIdentifier = HubIdentifier;
        // The FunctionChannel argument is stored in FunctionalChannel.
        FunctionalChannel = FunctionChannel;
        this.PropertyName = PropertyName;
        this.Value = Value;
    }

    public EventPropertyChanged()
    {
    }

    [NotNull]
    public string HubIdentifier { get; set; }

    /// <summary>
    /// Read-only view of FunctionalChannel. Only FunctionalChannel has a setter, so assigning it
    /// changes both names.
    /// </summary>
    [NotNull]
    public string FunctionChannel => FunctionalChannel;

    [NotNull]
    public string FunctionalChannel { get; set; }

    [NotNull] public string PropertyName { get; set; }

    public object Value { get; set; }
}
