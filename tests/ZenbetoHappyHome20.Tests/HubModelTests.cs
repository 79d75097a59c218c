/*
 * Checks the hub object model. It tests references that resolve by path inside a hub, value
 * equality of Green Power settings and connectivity messages, and colour conversions between HSV,
 * RGB, RGBW and a packed double.
 */
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using Xunit;

namespace ZenbetoHappyHome20.Tests;

public class HubModelTests
{
    [Fact]
    public void RefsBuiltFromTheHubResolveToTheirObjects()
    {
        var hub = new GWHub { Devices = new List<HADevice>(), Channels = new List<FunctionChannel>() };
        var device = new ZigbeeHADevice { Channels = new List<Ref<FunctionChannel>>() };
        hub.Devices.Add(device);
        // The containing device reference is built from the hub and also given its object
        // directly.
        var channel = new OnOffActuatorZigbeeActuatorChannel { Id = "ch1", Endpoint = 1, ContainingDevice = HADevice.CreateRef(hub, device) };
        channel.ContainingDevice.Obj = device;
        // ch0 goes in first, so the tested channel sits at index 1 of the hub's channels.
        hub.Channels.Add(new OnOffActuatorZigbeeActuatorChannel { Id = "ch0" });
        hub.Channels.Add(channel);
        var endpoint = new ZigbeeEndpoint { Id = 1, RelatedFunctionChannel = FunctionChannel.CreateRef(hub, channel) };
        // The tested endpoint is second in the list and the device is first in the hub, which
        // gives the path "/devices/0/endPoints/1".
        device.EndPoints = new List<ZigbeeEndpoint> { new ZigbeeEndpoint { Id = 2 }, endpoint };

        Assert.Same(channel, FunctionChannel.CreateRef(hub, channel).Get(hub));
        Assert.Same(device, channel.ContainingDevice.Get(hub));
        var endpointRef = ZigbeeEndpoint.CreateRef(hub, endpoint);
        Assert.Equal("/devices/0/endPoints/1", endpointRef.Path);
        Assert.Same(endpoint, endpointRef.Get(hub));
    }

    [Fact]
    public void GreenPowerSettingsCompareByTheirValues()
    {
        GreenPowerSettings Make(string command) => new GreenPowerSettings
        {
            GpdDevice = "0x1234",
            GreenPowerControlledDevice = new[] { new GreenPowerControlledDevice { Button = "A0", ChannelId = "ch1", CommandName = command } }
        };

        Assert.Equal(Make("On"), Make("On"));
        Assert.NotEqual(Make("On"), Make("Off"));
        // Comparing with an object of another type gives false and does not throw.
        Assert.False(new GreenPowerControlledDevice().Equals("A0"));
    }

    [Fact]
    public void ConnectivityMessagesOfOneTypeAndTextAreOneEntryInASet()
    {
        // The two messages differ only in Color and Duration, yet the set keeps one, so equality
        // and hashing take only Type and TextId into account.
        var messages = new HashSet<Zenbeto.HappyHome20.ObjModel.Offload.ConnectivityMessage>
        {
            new() { Type = "offline", TextId = 3, Color = 0xFF0000, Duration = 10 },
            new() { Type = "offline", TextId = 3, Color = 0x00FF00, Duration = 30 },
        };

        Assert.Single(messages);
    }

    [Fact]
    public void ColoursConvertBetweenHsvRgbAndRgbw()
    {
        var red = ColorUtils.HSVtoRGB(new HSV(0, 1, 1));
        Assert.Equal(new byte[] { 255, 0, 0 }, red.Rgb);

        var hsv = ColorUtils.RGBtoHSV(40, 120, 200);
        // Converting RGB 40,120,200 to HSV and back must give the same bytes, so the rounding
        // cannot lose a step.
        Assert.Equal(new byte[] { 40, 120, 200 }, ColorUtils.HSVtoRGB(hsv).Rgb);

        // For 200,200,100 the white channel takes about the smallest component, 100, and
        // converting back restores the original within one step.
        var rgbw = ColorUtils.RGBtoRGBW(new RGB { R = 200, G = 200, B = 100 });
        Assert.InRange(rgbw.W, 99, 100);
        var back = ColorUtils.RGBWtoRGB(rgbw);
        Assert.InRange(back.B, 99, 100);
        Assert.InRange(back.R, 199, 200);

        // Packing into a double and back keeps a hue of 360 without wrapping it to 0.
        var packed = HSV.FromDouble((double)new HSV(360, 1, 1));
        Assert.Equal(360, packed.H, 6);
        // SetY and GetY round-trip the value 0.5 within one decimal.
        Assert.Equal(0.5f, new HSV(120, 1, 1).SetY(0.5f).GetY(), 1);
    }

    [Fact]
    public void PackedHsvKeepsEachComponentInItsOwnByte()
    {
        // A hue, saturation and value packed together come back within tolerance, so no component
        // spills into another's byte.
        var packed = HSV.FromDouble((double)new HSV(180, 0.5, 1));

        Assert.InRange(packed.H, 179, 181);
        Assert.InRange(packed.S, 0.49, 0.51);
        Assert.Equal(1, packed.V, 6);
    }
}
