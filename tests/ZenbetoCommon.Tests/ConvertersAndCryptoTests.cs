using System.Text.Json;
using Newtonsoft.Json;
using Xunit;
using Zenbeto.Common.Json;
using Zenbeto.Common.Utils;
using Zenbeto.Provisioning.Utils;

namespace ZenbetoCommon.Tests;

public class ConvertersAndCryptoTests
{
    [Fact]
    public void ByteArrayReverseStringConverter_WritesReversedHex_AndRefusesToRead()
    {
        var options = new JsonSerializerOptions { Converters = { new ByteArrayReverseStringConverter() } };

        // The bytes 01 AB are written in reverse order as upper-case hex: "AB01".
        Assert.Equal("\"AB01\"", System.Text.Json.JsonSerializer.Serialize(new byte[] { 0x01, 0xAB }, options));
        // The converter only writes; reading throws.
        Assert.Throws<NotSupportedException>(() => System.Text.Json.JsonSerializer.Deserialize<byte[]>("\"AB01\"", options));
    }

    [Fact]
    public void JsonInt32Converter_ReadsSmallIntegersAsInt_AndLargeOnesAsULong()
    {
        var settings = new JsonSerializerSettings { Converters = { new JsonInt32Converter() } };

        // 5 fits an int. 3000000000 exceeds int.MaxValue (2147483647), so it becomes ulong.
        // Strings pass through unchanged.
        var values = JsonConvert.DeserializeObject<Dictionary<string, object>>("{\"a\":5,\"b\":3000000000,\"c\":\"x\"}", settings);

        Assert.IsType<int>(values["a"]);
        Assert.Equal(3000000000UL, Assert.IsType<ulong>(values["b"]));
        Assert.Equal("x", values["c"]);
    }

    [Fact]
    public void JsonInt32Converter_FillsLongProperties_AndReadsLargeNegativesAsLong()
    {
        var settings = new JsonSerializerSettings { Converters = { new JsonInt32Converter() } };

        // A long target property is still filled.
        Assert.Equal(5L, JsonConvert.DeserializeObject<LongHolder>("{\"Value\":5}", settings).Value);
        // -3000000000 is below int.MinValue, so it is read as long.
        Assert.Equal(-3000000000L, JsonConvert.DeserializeObject<Dictionary<string, object>>("{\"a\":-3000000000}", settings)["a"]);
    }

    public class LongHolder { public long Value { get; set; } }

    [Fact]
    public void JsonElementToTypedValue_GivesTheClrValueOfEachKind()
    {
        var guid = Guid.NewGuid();
        var doc = JsonDocument.Parse($"{{\"g\":\"{guid}\",\"n\":7,\"d\":1.5,\"t\":true,\"s\":\"text\",\"z\":null,\"o\":{{}}}}");
        // Get returns a boxed JsonElement, so the object extension is the one under test.
        object Get(string name) => doc.RootElement.GetProperty(name);

        Assert.Equal(guid, Get("g").JsonElementToTypedValue());
        // Integers come back as long (7L), not int. Non-integers come back as double.
        Assert.Equal(7L, Get("n").JsonElementToTypedValue());
        Assert.Equal(1.5, Get("d").JsonElementToTypedValue());
        Assert.Equal(true, Get("t").JsonElementToTypedValue());
        Assert.Equal("text", Get("s").JsonElementToTypedValue());
        Assert.Null(Get("z").JsonElementToTypedValue());
        // Objects are not supported. A value that is not a JsonElement is returned as is.
        Assert.Throws<NotSupportedException>(() => Get("o").JsonElementToTypedValue());
        Assert.Equal("plain", "plain".JsonElementToTypedValue());
    }

    [Fact]
    public void Encrypt_ThenDecrypt_GivesTheText_AndPlainTextPassesThrough()
    {
        const string key = "0123456789abcdef0123456789abcdef";

        string encrypted = CryptographyUtils.Encrypt("secret value", key);

        // The "*" prefix marks encrypted text. Decrypt returns text without it unchanged.
        Assert.StartsWith("*", encrypted);
        Assert.NotEqual("*secret value", encrypted);
        Assert.Equal("secret value", CryptographyUtils.Decrypt(encrypted, key));
        Assert.Equal("not encrypted", CryptographyUtils.Decrypt("not encrypted", key));
    }

    [Fact]
    public void Base32_RoundTrips_AndRejectsForeignSymbols()
    {
        var data = new byte[] { 0x00, 0xFF, 0x10, 0x80, 0x7F, 0x01, 0x02, 0x03, 0x04, 0xFE };

        string code = Base32.Encode(data);

        // 10 bytes are 80 bits, which makes 16 symbols of 5 bits.
        Assert.Equal(16, code.Length);
        Assert.Equal(data, Base32.Decode(code));
        // Decode returns null for symbols outside its alphabet rather than throwing.
        Assert.Null(Base32.Decode("IIIIIIII"));

        string hubId = CryptographyUtils.GetHubIdentifier("00-11-22-33-44-55");
        // 8 symbols hold 40 bits, which is 5 bytes.
        Assert.Equal(8, hubId.Length);
        Assert.Equal(5, Base32.Decode(hubId).Length);
    }

    [Fact]
    public void HexHelpers_ReverseTheByteOrder()
    {
        // Dashes are dropped and the byte order is reversed.
        Assert.Equal(new byte[] { 0x03, 0x02, 0x01 }, "01-02-03".Bytes());
        Assert.Equal(new byte[] { 0x0B, 0x0A }, StringExtensions.HexStringToByteArray("0A0B"));
        Assert.Equal("0B0A", "0A0B".ReverseBytes());
        Assert.Equal("0A0B", new byte[] { 0x0A, 0x0B }.ToHexString());
        // FormatHubId removes dashes and upper-cases.
        Assert.Equal("ABCD", "ab-cd".FormatHubId());
        Assert.True(CryptographyUtils.IsHubMacStringValid("00-11-22-aa-bb-cc"));
        // Five groups are not a valid MAC.
        Assert.False(CryptographyUtils.IsMacStringValid("00-11-22-aa-bb"));
    }
}
