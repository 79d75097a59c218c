/*
 * Extension helpers over the gateway hub object model. They find a scene's channel by its
 * generated Id, collect the channels belonging to one Zigbee device and return a room's elements
 * minus one channel. They also remove a single binding between two channels and read any property
 * by reflection. Lookups compare string Ids or IEEE addresses against gwHub.Channels, and channels
 * handed back are wrapped through FunctionChannel.CreateRef together with the hub.
 */
using Zenbeto.Backend.Others;
using Zenbeto.Common;
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

public static class GWHubUtils
{
    public static Ref<FunctionChannel> getSceneChannel(this Zenbeto.HappyHome20.ObjModel.GWHub gwHub, Scene sc)
    {
        // Matches the channel Id "Scene_" plus the scene Id, so scene 5 gives "Scene_5". When no
        // channel matches, ch is null and is still passed to CreateRef.
        var ch = gwHub.Channels.Where(c => c.Id == $"Scene_{sc.Id}").FirstOrDefault();
        return FunctionChannel.CreateRef(gwHub, ch);
    }

    public static List<Ref<FunctionChannel>> getDeviceChanelsReverse(this Zenbeto.HappyHome20.ObjModel.GWHub gWHub, string deviceIEEE)
    {
        List<Ref<FunctionChannel>> retVal = new();


        // Keeps channels whose containing device is a ZigbeeHADevice with a non-null IEEE equal to
        // deviceIEEE, using an ordinal, case-sensitive comparison. Channels without a device fail
        // the null-conditional test. Nothing is reordered, so results keep the order of
        // gWHub.Channels.
        retVal.AddRange(gWHub.Channels.ToList().Where(c => c.ContainingDevice?.Obj is Zenbeto.HappyHome20.ObjModel.ZigbeeHADevice d && d.Address.IEEE is string && c.ContainingDevice != null && d.Address.IEEE == deviceIEEE).
                                Select(ch => FunctionChannel.CreateRef(gWHub, ch)));
        return retVal;
    }

    public static IList<Zenbeto.HappyHome20.ObjModel.Element> RemoveElementFromRoom(this Zenbeto.HappyHome20.ObjModel.Room room, string channelId)
    {
        // ToList makes a new list, so room.Elements is left untouched. The caller gets that copy
        // without the elements whose channel Id equals channelId.
        var elem = room.Elements.ToList();
        elem.RemoveAll(e => e.Channel.Obj.Id == channelId);
        return elem;
    }

    public static void HubCheckpoint(this Zenbeto.HappyHome20.ObjModel.GWHub gwHub, string mac, string prefix = "")
    {
    }

    public static void ReferenceCheckpoint(this Dictionary<string, ChannelReferences> references, string prefix="")
    {
    }

    public static void SmartPlateSettingsCheckpoint(this SmartPlateSettings smartPlateSettings, string prefix = "")
    {
    }

    public static void RemoveBindFromSourceToTargetchannel(this Zenbeto.HappyHome20.ObjModel.GWHub gwHub, string hubIdentifier, string sourceChannelId, string targetChannelId)
    {
        Console.WriteLine("Remove bind: " + sourceChannelId+"-"+targetChannelId);
        if(gwHub == null)
        {
            throw new EntryPointNotFoundException();
        }

        var zigbeeSourceChannel = gwHub.Channels.OfType<ZigbeeGenericChannel>().Where(a => a.Id.Equals(sourceChannelId)).FirstOrDefault();
        // Casts each target to ZigbeeSensorActuatorAssociation and follows Destination, then
        // RelatedFunctionChannel, through the hub to compare the final Id. The query is lazy and
        // only runs at FirstOrDefault below.
        var association = zigbeeSourceChannel.Targets.Where(a => ((ZigbeeSensorActuatorAssociation)a).Destination.Get(gwHub).RelatedFunctionChannel.Get(gwHub).Id.Equals(targetChannelId));
        var targets = zigbeeSourceChannel.Targets.ToList();

        // Removes only the first matching association from a copy, then assigns the copy back to
        // Targets so the channel sees the change. With no match, Remove gets null and removes
        // nothing.
        targets.Remove(association.FirstOrDefault());
        zigbeeSourceChannel.Targets = targets;
    }

    public static bool TryGetProperty(this object obj, string propertyName, out object propValue, out System.Reflection.PropertyInfo property)
    {
        // Searches public instance and static properties of the runtime type by exact name. It
        // returns true with the value, or false with both outputs null.
        property = obj.GetType().GetProperty(propertyName);
        propValue = null;

        if (property != null)
        {
            propValue = property.GetValue(obj);
            return true;
        }

        return false;
    }
}
