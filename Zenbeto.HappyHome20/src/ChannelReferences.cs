/*
 * Collects everything that still refers to a channel (bindings, scenes, rules, rooms, associated
 * channels and timers) and defines exception types named for OTA update sessions, smart-plate
 * configuration, and adding or deleting devices. DeleteDeviceException carries a map of
 * ChannelReferences, so a refused delete can report, per key, what still uses each channel. Every
 * other exception type here adds no data of its own and only passes its message and inner
 * exception to Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Zenbeto.HappyHome20.ObjModel;
using System.Text.Json.Serialization;

/// <summary>
/// Every collection starts non-null, so callers can add to or count them without null checks unless
/// a setter replaces one with null.
/// </summary>
public class ChannelReferences
{
    public string channelID { get; set; }

    public List<SensorActuatorAssociation> SourceBindings { get; set; } = new List<SensorActuatorAssociation>();
    /// <summary>
    /// Keyed lists of destination associations. A key that is present with an empty list still
    /// makes Empty false, because only the keys are tested.
    /// </summary>
    public Dictionary<string, List<SensorActuatorAssociation>> DstBindings { get; set; } = new Dictionary<string, List<SensorActuatorAssociation>>();
    public List<Scene> Scenes { get; set; } = new List<Scene>();
    public List<Rule> Rules { get; set; } = new List<Rule>();
    public List<Room> SVRooms { get; set; } = new List<Room>();
    public List<FunctionChannel> AssociatedChannels { get; set; } = new List<FunctionChannel>();
    public List<Zenbeto.HappyHome20.ObjModel.ObjModel.Timer> Timers { get; set; } = new List<Zenbeto.HappyHome20.ObjModel.ObjModel.Timer>();

    /// <summary>
    /// True only when there are no source bindings, destination keys, scenes, rules or timers.
    /// SVRooms and AssociatedChannels are not consulted, so a channel referenced only by rooms or
    /// associated channels still counts as empty.
    /// </summary>
    public bool Empty
        => !(SourceBindings.Any()
            || DstBindings.Any()
            || Scenes.Any()
            || Rules.Any()
            || Timers.Any()
            );

    /// <summary>
    /// Reports the counts of all seven collections, including the two that Empty ignores. For
    /// DstBindings the number is the count of keys, not of associations.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append($"SourceBindings: {SourceBindings.Count}");
        sb.Append($"DstBindings: {DstBindings.Count}");
        sb.Append($"Scenes: {Scenes.Count}");
        sb.Append($"Rules: {Rules.Count}");
        sb.Append($"SVRooms: {SVRooms.Count}");
        sb.Append($"AssociatedChannels: {AssociatedChannels.Count}");
        sb.Append($"Timers: {Timers.Count}");
        return sb.ToString();
    }
}

public class MultipleInProgressSessionException : Exception
{
    public MultipleInProgressSessionException()
    {
    }

    public MultipleInProgressSessionException(string message) :
        base(message)
    {
    }

    public MultipleInProgressSessionException(string message, Exception inner) :
        base(message, inner)
    {
    }

}

public class MultipleDeviceInProgressException : Exception
{
    public MultipleDeviceInProgressException()
    {
    }

    public MultipleDeviceInProgressException(string message) :
        base(message)
    {
    }

    public MultipleDeviceInProgressException(string message, Exception inner) :
        base(message, inner)
    {
    }

}

public class UnexpectedDeviceUpdateStatus : Exception
{
    public UnexpectedDeviceUpdateStatus()
    {
    }

    public UnexpectedDeviceUpdateStatus(string message) :
        base(message)
    {
    }

    public UnexpectedDeviceUpdateStatus(string message, Exception inner) :
        base(message, inner)
    {
    }
}

public class MalformedOtaUpdateSession : Exception
{
    public MalformedOtaUpdateSession()
    {
    }

    public MalformedOtaUpdateSession(string message) :
        base(message)
    {
    }

    public MalformedOtaUpdateSession(string message, Exception inner) :
        base(message, inner)
    {
    }

}

public class DeleteDeviceException : Exception
{
    /// <summary>
    /// Set only by the constructor that takes refs. The other constructors leave it null, so
    /// readers must check it before use.
    /// </summary>
    public IDictionary<string, ChannelReferences> references { get; set; }

    public DeleteDeviceException()
    {
    }

    /// <summary>
    /// Used when a delete is refused because channels are still referenced. The map given as refs
    /// is stored as it is, and the message goes to Exception.
    /// </summary>
    public DeleteDeviceException(string message,
        IDictionary<string, ChannelReferences> refs) : base(message)
    {
        references = refs;
    }

    public DeleteDeviceException(string message, Exception inner) :
        base(message, inner)
    {
    }

}


public class WrongSmartplateConfiguration : Exception
{
    // Empty constructor
    public WrongSmartplateConfiguration() { }

    // Constructor with a message
    public WrongSmartplateConfiguration(string message)
        : base(message)
    {
    }

    // Constructor with message and inner exception
    public WrongSmartplateConfiguration(string message, Exception inner)
        : base(message, inner)
    {
    }
}

public class PlateGangsNotAvailableException : Exception
{
    // Empty constructor
    public PlateGangsNotAvailableException() { }

    // Constructor with a message
    public PlateGangsNotAvailableException(string message)
        : base(message)
    {
    }

    // Constructor with message and inner exception
    public PlateGangsNotAvailableException(string message, Exception inner)
        : base(message, inner)
    {
    }
}

public class SmartPlateDeviceNotFound : Exception
{
    public SmartPlateDeviceNotFound() { }
    public SmartPlateDeviceNotFound(string message) : base(message) { }
    public SmartPlateDeviceNotFound(string message, Exception inner) : base(message, inner) { }
}

public class AlreadyConfiguredSmartPlate : Exception
{
    public AlreadyConfiguredSmartPlate() { }
    public AlreadyConfiguredSmartPlate(string message) : base(message) { }
    public AlreadyConfiguredSmartPlate(string message, Exception inner) : base(message, inner) { }
}

public class AddDeviceException : Exception
{
    public AddDeviceException() { }
    public AddDeviceException(string message) : base(message) { }
    public AddDeviceException(string message, Exception inner) : base(message, inner) { }
}


public class SmartplateEditException : Exception
{
    public SmartplateEditException() { }
    public SmartplateEditException(string message) : base(message) { }
    public SmartplateEditException(string message, Exception inner) : base(message, inner) { }
}
