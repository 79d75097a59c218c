using ServerMgr;
using Xunit;

namespace ServerMgr.Tests
{
    public class SerialTests
    {
        [Fact]
        public void SerialHelper_DecodesTypeAndFlagsFromTheProductPart()
        {
            // The product part carries a two-digit code and, optionally, a trailing letter. Here
            // code 11 with "Z" decodes as TouchScreen with Z-wave set. With "D" below, code 26
            // decodes as Compact20, demo and for Italy.
            ServerSerialHelper touch = new ServerSerialHelper("000123-1720-11Z");
            Assert.True(touch.IsCorrectSerialNumber);
            Assert.Equal(ServerSerialHelper.ServerType.TouchScreen, touch.DeciperServerType);
            // Leading zeros are dropped: "000123" reads as 123.
            Assert.Equal(123, touch.ProgressiveNumber);
            Assert.Equal(11, touch.ProductCode);
            Assert.True(touch.IsZwave);

            ServerSerialHelper demo = new ServerSerialHelper("123456-1720-26D");
            Assert.Equal(ServerSerialHelper.ServerType.Compact20, demo.DeciperServerType);
            Assert.True(demo.IsDemo && demo.IsForItaly);
            Assert.Equal(26, demo.ProductCode);

        }

        [Fact]
        public void SerialHelper_MalformedSerials()
        {
            // Without the product part the serial is not correct and the type stays Unknow. A null
            // serial gives Unknow as well.
            ServerSerialHelper shortSerial = new ServerSerialHelper("123456-1720");
            Assert.False(shortSerial.IsCorrectSerialNumber);
            Assert.Equal(ServerSerialHelper.ServerType.Unknow, shortSerial.DeciperServerType);
            Assert.Equal(ServerSerialHelper.ServerType.Unknow, new ServerSerialHelper(null).DeciperServerType);
            // A non-numeric progressive number stops decoding at the Desktop default.
            ServerSerialHelper letters = new ServerSerialHelper("ABCDEF-1720-11");
            Assert.Equal(ServerSerialHelper.ServerType.Desktop, letters.DeciperServerType);
            Assert.False(letters.IsCorrectSerialNumber);
        }

        [Fact]
        public void SerialDecipered_SplitsDateAndProduct()
        {
            ServerSerialDecipered d = ServerSerialDecipered.createServerSerialDeciper("000042-2313-05");
            // The date part is read week first: "2313" gives week 23 and year 13.
            Assert.Equal(42, d.progressive_num);
            Assert.Equal(13, d.manufacturing_year);
            Assert.Equal(23, d.manufacturing_week);
            Assert.Equal(6, d.product_code);
            Assert.True(d.isForItaly);
            Assert.False(d.isZwave);

            // Null input, or a serial with an empty date part, gives no object at all rather than
            // one with default fields.
            Assert.Null(ServerSerialDecipered.createServerSerialDeciper(null));
            Assert.Null(ServerSerialDecipered.createServerSerialDeciper("1--02"));
            // A lower-case trailing letter is not accepted, so product_code stays 0.
            Assert.Equal(0, ServerSerialDecipered.createServerSerialDeciper("1-2317-11z").product_code);
        }

        [Fact]
        public void BothDecoders_ReadWeekAndYearOfALaterSerial()
        {
            // Both decoders read the same serial and must agree: "2317" is week 23, year 17, and
            // code 08 has Z-wave set.
            ServerSerialHelper helper = new ServerSerialHelper("123456-2317-08");
            Assert.Equal(17, helper.ManufacturingYear);
            Assert.Equal(23, helper.ManufacturingWeek);
            Assert.True(helper.IsZwave);

            ServerSerialDecipered d = ServerSerialDecipered.createServerSerialDeciper("123456-2317-08");
            Assert.Equal(23, d.manufacturing_week);
            Assert.True(d.isZwave);
        }

        [Fact]
        public void WizardModelNames_CompareEqualToTheDecodedType()
        {
            // Codes 08, 02 and 10 must decode to exactly these enum values.
            Assert.Equal(new ServerSerialHelper("1-1720-08").DeciperServerType, ServerSerialHelper.ServerType.TripleLo120);
            Assert.Equal(new ServerSerialHelper("1-1720-02").DeciperServerType, ServerSerialHelper.ServerType.Pg1);
            Assert.Equal(new ServerSerialHelper("1-1720-10").DeciperServerType, ServerSerialHelper.ServerType.Brickbox);
        }
    }
}
