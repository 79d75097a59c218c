/*
 * Declares the Pack and Unpack pair that every implementer provides, each taking a DataFormat.
 */
namespace commComponents.DataFormat
{
    public interface IDataFormatControl
    {
        void Pack(DataFormat df);
        void Unpack(DataFormat df);
    }
}
