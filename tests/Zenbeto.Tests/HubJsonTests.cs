using System.Text;
using System.Text.Json;
using Zenbeto.Core.Json;
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using Xunit;

namespace Zenbeto.Tests;

public class HubJsonTests
{
    /// <summary>
    /// The channel is reached from three places: the device's channel list, the endpoint and the
    /// scene. It also points back at its device, so the round trip covers every kind of Ref.
    /// </summary>
    static GWHub BuildHub()
    {
        var hub = new GWHub
        {
            InstallationName = "Home",
            Devices = new List<HADevice>(),
            Channels = new List<FunctionChannel>(),
            Scenes = new List<Scene>(),
            SceneSequences = new List<SceneSequence> { new SceneSequence { Id = "seq1", Name = "Evening" } }
        };
        var device = new ZigbeeHADevice
        {
            ModelName = "plug",
            Address = new ZigbeeAddress { IEEE = "0011223344556677", Short = 0x1234 },
            Channels = new List<Ref<FunctionChannel>>()
        };
        hub.Devices.Add(device);
        var channel = new DimmerZigbeeActuatorChannel
        {
            Id = "ch1",
            Endpoint = 1,
            ActuationModes = new List<ActuationModes> { ActuationModes.DimmingUpDown },
            ContainingDevice = HADevice.CreateRef(hub, device)
        };
        hub.Channels.Add(channel);
        // Refs are made only after the object is in its hub list, because a ref's path holds the
        // object's list position.
        device.Channels.Add(FunctionChannel.CreateRef(hub, channel));
        device.EndPoints = new List<ZigbeeEndpoint> { new ZigbeeEndpoint { Id = 1, RelatedFunctionChannel = FunctionChannel.CreateRef(hub, channel) } };
        hub.Scenes.Add(new Scene { Id = 7, Name = "All on", ParticipatingActuators = new List<Ref<FunctionChannel>> { FunctionChannel.CreateRef(hub, channel) } });
        return hub;
    }

    [Fact]
    public void HubWrittenAndParsedBackKeepsSubtypesRefsAndSequences()
    {
        var options = new SerializerOptions().ReadSaveOptionsForConfiguration();
        var json = JsonSerializer.Serialize(BuildHub(), options);
        // The "$class" discriminator is what lets the parser rebuild the concrete subtypes.
        Assert.Contains("\"$class\": \"ZigbeeHADevice\"", json);

        var hub = GWHubCreator.parseAsync(new MemoryStream(Encoding.UTF8.GetBytes(json)));

        var device = Assert.IsType<ZigbeeHADevice>(Assert.Single(hub.Devices));
        var channel = Assert.IsType<DimmerZigbeeActuatorChannel>(Assert.Single(hub.Channels));
        Assert.Equal(ActuationModes.DimmingUpDown, Assert.Single(channel.ActuationModes));
        // Assert.Same checks that refs resolve to the very instances in the parsed hub's lists,
        // not to equal copies.
        Assert.Same(device, channel.ContainingDevice.Get(hub));
        Assert.Same(channel, hub.Scenes[0].ParticipatingActuators[0].Get(hub));
        Assert.Same(channel, device.EndPoints.Single().RelatedFunctionChannel.Get(hub));
        Assert.Equal("Evening", Assert.Single(hub.SceneSequences).Name);
        // Writing the parsed hub again must give identical text, so nothing is lost or reordered.
        Assert.Equal(json, JsonSerializer.Serialize(hub, options));
    }

    [Fact]
    public void ParseErrorReachesTheCaller()
    {
        // The JSON stops mid-object. The JsonException must reach the caller, not be swallowed
        // into a partial hub.
        Assert.ThrowsAny<JsonException>(() => GWHubCreator.parseAsync(new MemoryStream(Encoding.UTF8.GetBytes("{\"devices\": [ {"))));
    }
}
