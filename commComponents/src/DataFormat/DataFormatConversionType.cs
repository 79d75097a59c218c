/*
 * Lists the five kinds of value a data format conversion can name.
 */
using Calc = commComponents.Calculator.Parser;

namespace commComponents.DataFormat
{
    public enum DataFormatConversionType
    {
        BIT,
        INT,
        DOUBLE,
        ENUM,
        STRING
    }
}
