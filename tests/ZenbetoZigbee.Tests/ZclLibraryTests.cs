using Xunit;
using Zenbeto.Zigbee.Models;
using Zenbeto.Zigbee.Services;

namespace ZenbetoZigbee.Tests;

public class ZclLibraryTests
{
    /// <summary>
    /// The record layout is attribute id low byte first, status 0x00, type byte, then value bytes.
    /// For example, 0x0005 starts 05 00 00 42.
    /// </summary>
    private static IEnumerable<byte> Record(ushort attributeId, byte type, object value)
        => new byte[] { (byte)attributeId, (byte)(attributeId >> 8), 0x00, type }
            .Concat(new ZigbeeAttributeValue { Type = type, Value = value }.GetZigbeeValueBytes());

    [Fact]
    public void ReadAttributesResponse_BuiltFromValues_ParsesBackToTheSameValues()
    {
        // Attribute 6 is a bare 06 00 86 failure record with no type or value. The record after it
        // must still parse, which shows the parser advances exactly three bytes.
        byte[] payload = Record(0x0000, 0x21, (ushort)513)
            .Concat(Record(0x0001, 0x10, true))
            .Concat(Record(0x0002, 0x2A, -2))
            .Concat(Record(0x0003, 0x2B, -70000))
            .Concat(Record(0x0004, 0x39, 1.5f))
            .Concat(Record(0x0005, 0x42, "Kitchen"))
            .Concat(new byte[] { 0x06, 0x00, 0x86 })
            .Concat(Record(0x0007, 0x20, (byte)42))
            .ToArray();
        var result = new Dictionary<ushort, object>();

        new ZclLibrary().ReadAttributesResponseParser(payload, result);

        Assert.Equal((ushort)513, result[0x0000]);
        Assert.Equal(true, result[0x0001]);
        Assert.Equal(-2, result[0x0002]);
        Assert.Equal(-70000, result[0x0003]);
        Assert.Equal(1.5f, result[0x0004]);
        Assert.Equal("Kitchen", result[0x0005]);
        Assert.Equal((ZCLStatus)0x86, Assert.IsType<ZigbeeAttributeOperationError>(result[0x0006]).Status);
        Assert.Equal((byte)42, result[0x0007]);
    }

    [Fact]
    public void ReadAttributesResponse_Signed40BitAndArrayValues_ParseBack()
    {
        // The trailing one-byte record checks that the 40-bit value and the array length were
        // consumed exactly.
        byte[] payload = Record(0x0000, 0x2C, -5L)
            .Concat(Record(0x0001, 0x48, new byte[] { 1, 2, 3 }))
            .Concat(Record(0x0002, 0x20, (byte)7))
            .ToArray();
        var result = new Dictionary<ushort, object>();

        new ZclLibrary().ReadAttributesResponseParser(payload, result);

        Assert.Equal(-5L, result[0x0000]);
        Assert.Equal(new byte[] { 1, 2, 3 }, result[0x0001]);
        Assert.Equal((byte)7, result[0x0002]);
    }

    [Fact]
    public void WriteAndReportingResponses_MarkOnlyTheFailedAttributes()
    {
        var library = new ZclLibrary();

        // 87 02 00 is status 0x87 for attribute 0x0002. Attribute 0x0001 is absent from the
        // response and so counts as written.
        var written = library.WriteAttributesResponseParser(new byte[] { 0x87, 0x02, 0x00 },
            new Dictionary<ushort, ZigbeeAttributeValue> { [0x0001] = default, [0x0002] = default });
        // 8C 00 05 00 is status 0x8C, one byte, then attribute 0x0005 low byte first. 0x0006 is
        // absent, so it gets SUCCESS.
        var reporting = library.ConfigureServerReportingResponseParser(new byte[] { 0x8C, 0x00, 0x05, 0x00 },
            new Dictionary<ushort, ZigbeeServerAttributeReportingConfig> { [0x0005] = null, [0x0006] = null });

        Assert.True(written[0x0001]);
        Assert.False(written[0x0002]);
        Assert.Equal((ZCLStatus)0x8C, reporting[0x0005]);
        Assert.Equal(ZCLStatus.SUCCESS, reporting[0x0006]);
    }
}
