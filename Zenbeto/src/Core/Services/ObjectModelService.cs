/*
 * Builds fixed lookup tables in the constructor and exposes them as get-only properties. The
 * tables are a map from attribute key to type byte (with a client-marked subset), a map of default
 * values by name, and one list of CommandActuationInfo entries. Each entry pairs a method name and
 * actuation mode with a key and a function that turns a named-parameter dictionary into a payload
 * byte array. Command entries and write-attribute entries share that list and differ in
 * ExecutionMode. Payloads are computed only when a caller invokes an entry's Calculate delegate,
 * so a wrong or missing parameter fails at that point and not during construction.
 */
using Zenbeto.Core.Models.Poco;
using Zenbeto.HappyHome20.ObjModel;
using GW_Common.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zenbeto.Core.Services
{
    /// <summary>
    /// This class provides information relative to the Gateway's Object Model.
    /// </summary>
    [GWDriverAutoWire]
    public class ObjectModelService : Interfaces.Provided.IObjectModelService
    {
        /// <summary>
        /// Represents the attribute data types.
        /// </summary>
        public Dictionary<string, byte> AttributeTypes { get; } = new Dictionary<string, byte>();
        /// <summary>
        /// Client attributes. They can't be overwritten by driver.
        /// </summary>
        public IList<String> ClientAttributes { get; } = new List<String>();

        /// <summary>
        /// Actuation commands available for objects
        /// </summary>
        public List<CommandActuationInfo> CommandActuationInfos { get; } = new List<CommandActuationInfo>();

        /// <summary>
        /// Default attribute values as defined by the HH20.
        /// </summary>
        public IDictionary<String, Object> Defaults { get; } = new Dictionary<string, object>();

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public ObjectModelService()
        {
            // The four builders run once, in this order. AddAttributes and AddDefaults each fill
            // their own dictionary. AddCommands runs before AddWriteAttributes, so in
            // CommandActuationInfos every command entry comes before every write-attribute entry.
            // The properties are get-only, but the collections they return can still be changed by
            // any holder of the instance.
            AddAttributes();
            AddDefaults();
            AddCommands();
            AddWriteAttributes();
        }

        /// <summary>
        /// Registers one attribute key with its type byte, and records the key as a client
        /// attribute when the flag is set.
        /// </summary>
        private void AddAttribute(String clusterAttribute, byte type, bool client = false)
        {
            // The indexer replaces any earlier type for the same key instead of throwing, so a
            // repeated registration keeps the last type byte.
            AttributeTypes[clusterAttribute] = type;
            // ClientAttributes is a plain list, so registering the same key twice with client set
            // to true would add it twice.
            if (client)
            {
                ClientAttributes.Add(clusterAttribute);
            }
        }

        /// <summary>
        /// Keys share one shape: four hex digits, a slash, four hex digits, a dot, then four more
        /// hex digits, for example "0000/0102.0008". The type bytes are stored exactly as written
        /// and are not checked or interpreted here.
        /// </summary>
        private void AddAttributes()
        {
            // Every entry in this method passes client as false except the two keys
            // "1994/000F.0100" and "1994/000F.0101", so those two are the only members of
            // ClientAttributes.
            AddAttribute("2000/0000.0000", 0x21, false);
            AddAttribute("0000/0001.0020", 0x20, false);
            AddAttribute("0000/0001.0021", 0x20, false);
            AddAttribute("0000/0001.0032", 0x21, false);
            AddAttribute("0000/0001.0033", 0x20, false);
            AddAttribute("0000/0001.0034", 0x20, false);
            AddAttribute("0000/0001.0036", 0x20, false);
            AddAttribute("0000/0001.003A", 0x20, false);
            AddAttribute("0000/0001.003E", 0x1B, false);
            AddAttribute("0000/0002.0000", 0x29, false);
            AddAttribute("0000/0003.0000", 0x21, false);
            AddAttribute("0000/0003.0001", 0x18, false);
            AddAttribute("0000/0004.0000", 0x18, false);
            AddAttribute("0000/0005.0000", 0x20, false);
            AddAttribute("0000/0005.0001", 0x20, false);
            AddAttribute("0000/0005.0002", 0x21, false);
            AddAttribute("0000/0005.0003", 0x10, false);
            AddAttribute("0000/0005.0004", 0x18, false);
            AddAttribute("0000/0006.0000", 0x10, false);
            AddAttribute("1994/0006.0101", 0x21, false);
            AddAttribute("0000/0006.4001", 0x21, false);
            AddAttribute("0000/0006.4003", 0x30, false);
            AddAttribute("0000/0008.0000", 0x20, false);
            AddAttribute("0000/0008.0010", 0x21, false);
            AddAttribute("0000/0008.0014", 0x20, false);
            AddAttribute("0000/0009.0000", 0x10, false);
            // The ByteArray notes in this method sit beside three different type bytes, 0xE2 here,
            // 0xF0 and 0xE0, and each key keeps the exact byte it was given.
            AddAttribute("0000/000A.0000", 0xE2, false); // ByteArray
            AddAttribute("0000/000A.0001", 0x18, false);
            AddAttribute("0000/000F.0051", 0x10, false);
            AddAttribute("0000/000F.0055", 0x10, false);
            AddAttribute("0000/000F.006F", 0x18, false);
            AddAttribute("0000/0020.0000", 0x23, false);
            AddAttribute("0000/0020.0001", 0x23, false);
            AddAttribute("0000/0020.0002", 0x21, false);
            AddAttribute("0000/0020.0003", 0x21, false);
            AddAttribute("0000/0102.0000", 0x30, false);
            AddAttribute("0000/0102.0007", 0x18, false);
            AddAttribute("0000/0102.0008", 0x20, false);
            AddAttribute("0000/0102.0009", 0x20, false);
            AddAttribute("0000/0102.0010", 0x21, false);
            AddAttribute("0000/0102.0011", 0x21, false);
            AddAttribute("0000/0102.0012", 0x21, false);
            AddAttribute("0000/0102.0013", 0x21, false);
            AddAttribute("0000/0102.0017", 0x18, false);
            AddAttribute("0000/0201.0000", 0x29, false);
            AddAttribute("0000/0201.0003", 0x29, false);
            AddAttribute("0000/0201.0004", 0x29, false);
            AddAttribute("0000/0201.0005", 0x29, false);
            AddAttribute("0000/0201.0006", 0x29, false);
            AddAttribute("0000/0201.0010", 0x28, false);
            AddAttribute("0000/0201.0011", 0x29, false);
            AddAttribute("0000/0201.0012", 0x29, false);
            AddAttribute("0000/0201.0015", 0x29, false);
            AddAttribute("0000/0201.0016", 0x29, false);
            AddAttribute("0000/0201.0017", 0x29, false);
            AddAttribute("0000/0201.0018", 0x29, false);
            AddAttribute("0000/0201.001B", 0x30, false);
            AddAttribute("0000/0201.001C", 0x30, false);
            AddAttribute("0000/0201.0029", 0x19, false);
            AddAttribute("0000/0204.0000", 0x30, false);
            AddAttribute("0000/0204.0001", 0x30, false);
            AddAttribute("0000/0300.0000", 0x20, false);
            AddAttribute("0000/0300.0001", 0x20, false);
            AddAttribute("0000/0300.0002", 0x21, false);
            AddAttribute("0000/0300.0003", 0x21, false);
            AddAttribute("0000/0300.0004", 0x21, false);
            AddAttribute("0000/0300.0007", 0x21, false);
            AddAttribute("0000/0300.0008", 0x30, false);
            AddAttribute("0000/0301.0010", 0x20, false);
            AddAttribute("0000/0301.0011", 0x20, false);
            AddAttribute("0000/0400.0000", 0x21, false);
            AddAttribute("0000/0400.0001", 0x21, false);
            AddAttribute("0000/0400.0002", 0x21, false);
            AddAttribute("0000/0400.0004", 0x30, false);
            AddAttribute("0000/0402.0000", 0x29, false);
            AddAttribute("0000/0402.0001", 0x29, false);
            AddAttribute("0000/0402.0002", 0x29, false);
            AddAttribute("0000/0405.0000", 0x21, false);
            AddAttribute("0000/0405.0001", 0x21, false);
            AddAttribute("0000/0405.0002", 0x21, false);
            AddAttribute("0000/0406.0000", 0x18, false);
            AddAttribute("0000/0406.0001", 0x30, false);
            AddAttribute("0000/0406.0010", 0x21, false);
            AddAttribute("0000/0406.0011", 0x21, false);
            AddAttribute("0000/0406.0012", 0x21, false);
            AddAttribute("0000/0500.0000", 0x30, false);
            AddAttribute("0000/0500.0001", 0x30, false);
            AddAttribute("0000/0500.0002", 0x19, false);
            AddAttribute("0000/0500.0010", 0xF0, false); // ByteArray
            AddAttribute("0000/0500.0011", 0x20, false);
            AddAttribute("0000/0502.0000", 0x21, false);
            AddAttribute("0000/0702.0000", 0x25, false);
            AddAttribute("0000/0702.0001", 0x25, false);
            AddAttribute("0000/0702.0006", 0x28, false);
            AddAttribute("0000/0702.0200", 0x18, false);
            AddAttribute("0000/0702.0300", 0x30, false);
            AddAttribute("0000/0702.0301", 0x22, false);
            AddAttribute("0000/0702.0302", 0x22, false);
            AddAttribute("0000/0702.0303", 0x18, false);
            AddAttribute("0000/0702.0304", 0x18, false);
            AddAttribute("0000/0B04.0000", 0x1B, false);
            AddAttribute("0000/0B04.0300", 0x21, false);
            AddAttribute("0000/0B04.0304", 0x2B, false);
            AddAttribute("0000/0B04.0305", 0x2B, false);
            AddAttribute("0000/0B04.0306", 0x23, false);
            AddAttribute("0000/0B04.0400", 0x21, false);
            AddAttribute("0000/0B04.0401", 0x21, false);
            AddAttribute("0000/0B04.0402", 0x23, false);
            AddAttribute("0000/0B04.0403", 0x23, false);
            AddAttribute("0000/0B04.0505", 0x21, false);
            AddAttribute("0000/0B04.0508", 0x21, false);
            AddAttribute("0000/0B04.050B", 0x29, false);
            AddAttribute("0000/0B04.050E", 0x29, false);
            AddAttribute("0000/0B04.050F", 0x21, false);
            AddAttribute("0000/0B04.0510", 0x28, false);
            AddAttribute("0000/0B04.0600", 0x21, false);
            AddAttribute("0000/0B04.0601", 0x21, false);
            AddAttribute("0000/0B04.0602", 0x21, false);
            AddAttribute("0000/0B04.0603", 0x21, false);
            AddAttribute("0000/0B04.0604", 0x21, false);
            AddAttribute("0000/0B04.0605", 0x21, false);
            AddAttribute("0000/0B04.090B", 0x29, false);
            AddAttribute("0000/0B04.0910", 0x28, false);
            AddAttribute("0000/0B04.0A0B", 0x29, false);
            AddAttribute("0000/0B04.0A10", 0x28, false);
            AddAttribute("1015/0406.0000", 0x29, false);
            AddAttribute("1015/0406.0001", 0x29, false);
            AddAttribute("1015/0406.0002", 0x21, false);
            AddAttribute("1994/0006.0100", 0x30, false);
            AddAttribute("1994/000F.0800", 0x42, false);
            // This key and the next are the only ones registered with client set to true, so they
            // are the only keys added to ClientAttributes.
            AddAttribute("1994/000F.0100", 0x30, true);
            AddAttribute("1994/000F.0101", 0x30, true);
            AddAttribute("1994/0102.0000", 0x30, false);
            AddAttribute("1994/0102.0100", 0x30, false);
            AddAttribute("1994/0102.0101", 0x21, false);
            AddAttribute("1994/0102.0102", 0x21, false);
            AddAttribute("1994/0102.0103", 0x21, false);
            AddAttribute("1994/0102.0104", 0x21, false);
            AddAttribute("1994/0102.0105", 0x21, false);
            AddAttribute("1994/0102.0106", 0x21, false);
            AddAttribute("1994/0102.0107", 0x21, false);
            AddAttribute("1994/0102.0108", 0x21, false);
            AddAttribute("1994/0102.0109", 0x20, false);
            AddAttribute("1994/0102.010A", 0x20, false);
            AddAttribute("1994/0102.010B", 0x30, false);
            AddAttribute("1994/0102.010C", 0x10, false);
            AddAttribute("1994/0102.010D", 0x30, false);
            AddAttribute("1994/0102.010E", 0x20, false);
            AddAttribute("1994/0102.010F", 0x20, false);
            AddAttribute("1994/0102.0110", 0x30, false);
            AddAttribute("1994/0102.0111", 0x20, false);
            AddAttribute("1994/0102.0112", 0x20, false);
            AddAttribute("1994/0201.0400", 0x30, false);
            AddAttribute("1994/0201.0401", 0x20, false);
            AddAttribute("1994/0201.0402", 0x20, false);
            AddAttribute("1994/0201.0403", 0x20, false);
            AddAttribute("1994/0201.0404", 0x20, false);
            AddAttribute("1994/0201.0500", 0x30, false);
            AddAttribute("1994/0201.0501", 0x20, false);
            AddAttribute("1994/0201.0502", 0x20, false);
            AddAttribute("1994/0201.0503", 0x20, false);
            AddAttribute("1994/0201.0504", 0x20, false);
            AddAttribute("1994/0201.0600", 0x10, false);
            AddAttribute("1994/0201.0700", 0x10, false);
            AddAttribute("1994/0201.0701", 0x30, false);
            AddAttribute("1994/0201.0800", 0x29, false);
            AddAttribute("1994/0201.0801", 0x21, false);
            AddAttribute("1994/0201.0900", 0x10, false);
            AddAttribute("1994/0201.0901", 0x29, false);
            AddAttribute("1994/0201.0902", 0x29, false);
            AddAttribute("1994/0204.3000", 0x20, false);
            AddAttribute("1994/0204.3100", 0x30, false);
            AddAttribute("1994/0204.3101", 0x20, false);
            AddAttribute("1994/0204.3102", 0x20, false);
            AddAttribute("1994/0405.1000", 0x21, false);
            AddAttribute("1994/0405.1001", 0x21, false);
            AddAttribute("1994/0405.1002", 0x21, false);
            AddAttribute("1994/0405.1003", 0x21, false);
            AddAttribute("1994/0405.2000", 0x18, false);
            AddAttribute("1994/0406.FC02", 0x21, false);
            AddAttribute("1994/0B04.2000", 0x30, false);
            AddAttribute("1994/FD70.0000", 0x10, false);
            AddAttribute("1994/FD70.0001", 0x10, false);
            AddAttribute("1994/FD70.0002", 0x20, false);
            AddAttribute("1994/FD70.0003", 0x20, false);
            AddAttribute("1994/FD71.0000", 0x10, false);
            AddAttribute("1994/FD71.0001", 0x10, false);
            AddAttribute("1994/FD71.0002", 0x10, false);
            AddAttribute("1994/FD72.0000", 0x10, false);
            AddAttribute("1994/FD72.0001", 0x10, false);
            AddAttribute("1994/FD72.0002", 0x21, false);
            AddAttribute("1994/FD72.0003", 0x20, false);
            AddAttribute("1994/FD73.0000", 0x10, false);
            AddAttribute("1994/FD73.0001", 0x21, false);
            AddAttribute("1994/FD73.0002", 0x21, false);
            AddAttribute("1994/FD73.0003", 0x10, false);
            AddAttribute("1994/FD74.0000", 0x30, false);
            AddAttribute("1994/FD74.0001", 0x30, false);
            AddAttribute("1994/FD75.0000", 0x30, false);
            AddAttribute("1994/FD75.0001", 0x30, false);
            AddAttribute("1994/FD75.0002", 0x30, false);
            AddAttribute("1994/FD75.0003", 0x30, false);
            AddAttribute("1994/FD75.0004", 0x30, false);
            AddAttribute("1994/FD75.0005", 0x20, false);
            AddAttribute("1994/FD75.0006", 0x21, false);
            AddAttribute("1994/FD75.0007", 0x10, false);
            AddAttribute("1994/FD75.0008", 0x30, false);
            AddAttribute("1994/FD75.0009", 0x30, false);
            AddAttribute("1994/FD76.0000", 0x21, false);
            AddAttribute("1994/FD76.0001", 0x21, false);
            AddAttribute("1994/FD77.0000", 0x21, false);
            AddAttribute("1994/FD77.0001", 0x20, false);
            AddAttribute("1994/FD77.0002", 0x18, false);
            AddAttribute("1994/FD78.0000", 0x20, false);
            AddAttribute("1994/FD78.0001", 0x30, false);
            AddAttribute("1994/FD78.0002", 0x30, false);
            AddAttribute("1994/FD78.0003", 0x10, false);
            AddAttribute("1994/FD79.0001", 0x20, false);
            AddAttribute("1994/FD79.0003", 0x20, false);
            AddAttribute("1994/FD7A.0000", 0xF0, false);  //  ByteArray
            AddAttribute("1994/FD7A.0001", 0xF0, false);  //  ByteArray
            AddAttribute("1994/FD7A.0002", 0xF0, false);  //  ByteArray
            AddAttribute("1994/FD7A.0003", 0xF0, false);  //  ByteArray
            AddAttribute("1994/FD7A.0004", 0xF0, false);  //  ByteArray
            AddAttribute("1994/FD7A.0005", 0xF0, false);  //  ByteArray
            AddAttribute("1994/FD7A.0006", 0xF0, false);  //  ByteArray
            AddAttribute("1994/FD7A.0011", 0x20, false);
            AddAttribute("1994/FD7A.0012", 0x20, false);
            AddAttribute("1994/FD7A.0013", 0x20, false);
            AddAttribute("1994/FD7A.0014", 0x20, false);
            AddAttribute("1994/FD7A.0015", 0x20, false);
            AddAttribute("1994/FD7A.0016", 0x20, false);
            AddAttribute("1994/FD7A.0021", 0x20, false);
            AddAttribute("1994/FD7A.0022", 0x20, false);
            AddAttribute("1994/FD7A.0023", 0x20, false);
            AddAttribute("1994/FD7A.0024", 0x20, false);
            AddAttribute("1994/FD7A.0025", 0x20, false);
            AddAttribute("1994/FD7A.0026", 0x20, false);
            AddAttribute("1994/FD7A.0100", 0x20, false);
            AddAttribute("1994/FD7A.0101", 0x20, false);
            AddAttribute("1994/FD7A.0102", 0x30, false);
            AddAttribute("1994/FD7A.0200", 0x20, false);
            AddAttribute("1994/FD7A.0201", 0x20, false);
            AddAttribute("1994/FD7A.0202", 0x20, false);
            // From here the runs "1994/FD7A.1001" to "101F" and "1994/FD7A.1101" to "111F" all
            // register the same type byte, 0x43.
            AddAttribute("1994/FD7A.1001", 0x43, false);
            AddAttribute("1994/FD7A.1002", 0x43, false);
            AddAttribute("1994/FD7A.1003", 0x43, false);
            AddAttribute("1994/FD7A.1004", 0x43, false);
            AddAttribute("1994/FD7A.1005", 0x43, false);
            AddAttribute("1994/FD7A.1006", 0x43, false);
            AddAttribute("1994/FD7A.1007", 0x43, false);
            AddAttribute("1994/FD7A.1008", 0x43, false);
            AddAttribute("1994/FD7A.1009", 0x43, false);
            AddAttribute("1994/FD7A.100A", 0x43, false);
            AddAttribute("1994/FD7A.100B", 0x43, false);
            AddAttribute("1994/FD7A.100C", 0x43, false);
            AddAttribute("1994/FD7A.100D", 0x43, false);
            AddAttribute("1994/FD7A.100E", 0x43, false);
            AddAttribute("1994/FD7A.100F", 0x43, false);
            AddAttribute("1994/FD7A.1010", 0x43, false);
            AddAttribute("1994/FD7A.1011", 0x43, false);
            AddAttribute("1994/FD7A.1012", 0x43, false);
            AddAttribute("1994/FD7A.1013", 0x43, false);
            AddAttribute("1994/FD7A.1014", 0x43, false);
            AddAttribute("1994/FD7A.1015", 0x43, false);
            AddAttribute("1994/FD7A.1016", 0x43, false);
            AddAttribute("1994/FD7A.1017", 0x43, false);
            AddAttribute("1994/FD7A.1018", 0x43, false);
            AddAttribute("1994/FD7A.1019", 0x43, false);
            AddAttribute("1994/FD7A.101A", 0x43, false);
            AddAttribute("1994/FD7A.101B", 0x43, false);
            AddAttribute("1994/FD7A.101C", 0x43, false);
            AddAttribute("1994/FD7A.101D", 0x43, false);
            AddAttribute("1994/FD7A.101E", 0x43, false);
            AddAttribute("1994/FD7A.101F", 0x43, false);
            AddAttribute("1994/FD7A.1101", 0x43, false);
            AddAttribute("1994/FD7A.1102", 0x43, false);
            AddAttribute("1994/FD7A.1103", 0x43, false);
            AddAttribute("1994/FD7A.1104", 0x43, false);
            AddAttribute("1994/FD7A.1105", 0x43, false);
            AddAttribute("1994/FD7A.1106", 0x43, false);
            AddAttribute("1994/FD7A.1107", 0x43, false);
            AddAttribute("1994/FD7A.1108", 0x43, false);
            AddAttribute("1994/FD7A.1109", 0x43, false);
            AddAttribute("1994/FD7A.110A", 0x43, false);
            AddAttribute("1994/FD7A.110B", 0x43, false);
            AddAttribute("1994/FD7A.110C", 0x43, false);
            AddAttribute("1994/FD7A.110D", 0x43, false);
            AddAttribute("1994/FD7A.110E", 0x43, false);
            AddAttribute("1994/FD7A.110F", 0x43, false);
            AddAttribute("1994/FD7A.1110", 0x43, false);
            AddAttribute("1994/FD7A.1111", 0x43, false);
            AddAttribute("1994/FD7A.1112", 0x43, false);
            AddAttribute("1994/FD7A.1113", 0x43, false);
            AddAttribute("1994/FD7A.1114", 0x43, false);
            AddAttribute("1994/FD7A.1115", 0x43, false);
            AddAttribute("1994/FD7A.1116", 0x43, false);
            AddAttribute("1994/FD7A.1117", 0x43, false);
            AddAttribute("1994/FD7A.1118", 0x43, false);
            AddAttribute("1994/FD7A.1119", 0x43, false);
            AddAttribute("1994/FD7A.111A", 0x43, false);
            AddAttribute("1994/FD7A.111B", 0x43, false);
            AddAttribute("1994/FD7A.111C", 0x43, false);
            AddAttribute("1994/FD7A.111D", 0x43, false);
            AddAttribute("1994/FD7A.111E", 0x43, false);
            AddAttribute("1994/FD7A.111F", 0x43, false);
            AddAttribute("1994/FD7B.0000", 0x20, false);
            AddAttribute("1994/FD7B.0001", 0x23, false);
            AddAttribute("1994/FD7B.0002", 0x20, false);
            AddAttribute("1994/FD7B.0003", 0x20, false);
            AddAttribute("1994/FD7B.0004", 0x20, false);
            AddAttribute("1994/FD7B.0005", 0x20, false);
            AddAttribute("1994/FD7B.0010", 0xE0, false); // ByteArray
            AddAttribute("1994/FD7B.0011", 0xE0, false); // ByteArray
            AddAttribute("1994/FD7B.0012", 0x20, false);
            AddAttribute("1994/FD7B.0013", 0x20, false);
            AddAttribute("1994/FD7B.0014", 0x20, false);
            AddAttribute("1994/FD7B.0015", 0x20, false);
            AddAttribute("1994/FD7B.0100", 0x23, false);
            AddAttribute("1994/FD7B.0101", 0x20, false);
            AddAttribute("1994/FD7C.0000", 0x21, false);
            AddAttribute("1994/FD7C.0001", 0x18, false);
            AddAttribute("1994/FD7C.0002", 0x21, false);
            AddAttribute("1994/FD7D.0000", 0x20, false);
            AddAttribute("1994/FD7D.0001", 0x20, false);
            AddAttribute("1994/FD7D.0002", 0x20, false);
            AddAttribute("1994/FD7D.0003", 0x20, false);
            AddAttribute("1994/FD80.0000", 0x30, false);
            AddAttribute("1994/FD80.0001", 0x20, false);
            AddAttribute("1994/FD80.0002", 0x29, false);
            AddAttribute("1994/FD80.0003", 0x29, false);
            AddAttribute("1994/FD80.0004", 0x29, false);
            AddAttribute("1994/FD80.0005", 0x29, false);
            AddAttribute("1994/FD80.0006", 0x29, false);
            AddAttribute("1994/FD80.0007", 0x29, false);
            AddAttribute("1994/FD80.0100", 0x18, false);
        }

        /// <summary>
        /// Appends one command entry. The key here ends in two hex digits, as in "0000/0102.05",
        /// not the four used by attribute keys. Optional arguments fall back to defaults so that
        /// every entry has a callable Calculate and a non-null Types.
        /// </summary>
        private void AddCommand(string methodName,
            ActuationModes actuationMode,
            string clusterIdattrOrCmd,
            Func<IDictionary<string, object>, byte[]> calculate = null,
            IDictionary<string, Type> parameters = null,
            CommandActuationInfo.ExecutionModeEnum executionMode = CommandActuationInfo.ExecutionModeEnum.UNICMD,
            Func<IDictionary<string, object>, ushort> group = null)
        {
            // When no calculate function is given, Calculate returns a new empty array, so callers
            // can always invoke it. Group stays null unless a group function is given.
            // ExecutionMode is UNICMD unless the caller names another mode.
            CommandActuationInfos.Add(new CommandActuationInfo {
                MethodName = methodName,
                ActuationMode = actuationMode,
                MfgClusterCmdOrAttr = clusterIdattrOrCmd ,
                Calculate = calculate ?? (_ => new byte[] { }),
                Group = group,
                Types = parameters ?? new Dictionary<string, Type>(),
                ExecutionMode = executionMode
            });
        }


        /// <summary>
        /// Entries are appended in source order and nothing removes repeats. The same method name
        /// can therefore appear under several actuation modes, or under one mode with several keys,
        /// each as its own entry. The lambdas read parameters with casts such as
        /// (float)pars["value"]. An unboxing cast needs the boxed value to be exactly that type, so
        /// a boxed double passed for a float throws InvalidCastException, and a missing key throws
        /// from the dictionary indexer.
        /// </summary>
        private void AddCommands()
        {
            // The value is clamped to 0..1, scaled to percent and inverted. For example, 0.25
            // gives 100 - 25 = 75, 1.5 clamps to 100 and gives 0, and -0.2 clamps to 0 and gives
            // 100. The float result is cast to byte, which drops any fraction.
            AddCommand("GoToLiftPosition", ActuationModes.Two, "0000/0102.05", pars => new byte[] { (byte)(100 - ((((float)pars["value"]) >= 1 ? 100 : ((float)pars["value"]) <= 0 ? 0 : (float)pars["value"] * 100))) }, new Dictionary<string, Type>() { { "value", typeof(float) } });
            AddCommand("GoToLiftPosition", ActuationModes.Four, "0000/0102.05", pars => new byte[] { (byte)(100 - ((((float)pars["value"]) >= 1 ? 100 : ((float)pars["value"]) <= 0 ? 0 : (float)pars["value"] * 100))) }, new Dictionary<string, Type>() { { "value", typeof(float) } });
            // Tilt uses the same clamp-and-invert formula as lift, but on key "0000/0102.08"
            // instead of "0000/0102.05", and it is registered for modes Four and Three.
            AddCommand("GoToTiltPosition", ActuationModes.Four, "0000/0102.08", pars => new byte[] { (byte)(100 - ((((float)pars["value"]) >= 1 ? 100 : ((float)pars["value"]) <= 0 ? 0 : (float)pars["value"] * 100))) }, new Dictionary<string, Type>() { { "value", typeof(float) } });
            AddCommand("GoToTiltPosition", ActuationModes.Three, "0000/0102.08", pars => new byte[] { (byte)(100 - ((((float)pars["value"]) >= 1 ? 100 : ((float)pars["value"]) <= 0 ? 0 : (float)pars["value"] * 100))) }, new Dictionary<string, Type>() { { "value", typeof(float) } });
            // The payload is one byte holding the UTF-8 byte count of msg, then those bytes, then
            // 0, then B, G and R from the HSV colour, then intensity, effect, text effect and
            // time. For msg "Hi" the first three bytes are 2, 'H' and 'i'. A two-byte character
            // such as "é" counts as 2. Intensity 0.5 gives (int)127.5 = 127, intensity 2.0 gives
            // 510 and is capped at 255, and time_s 300 is capped at 255.
            AddCommand("DisplayText", ActuationModes.ZC_DisplayText, "1994/FD7A.01", pars => (new byte[] { (byte)System.Text.Encoding.UTF8.GetBytes((string)pars["msg"]).Length }.AsEnumerable().Concat(System.Text.Encoding.UTF8.GetBytes((string)pars["msg"]).AsEnumerable())).Concat(new byte[] { 0, ColorUtils.HSVtoRGB((HSV)pars["color"]).B, ColorUtils.HSVtoRGB((HSV)pars["color"]).G, ColorUtils.HSVtoRGB((HSV)pars["color"]).R, (byte)Math.Min(255, (int)((double)pars["intensity"] * 255)), (byte)((LedEffect)pars["effect"]), (byte)((TextEffect)pars["text_effect"]), (byte)Math.Min(255, (int)pars["time_s"]) }).ToArray(),
                new Dictionary<string, Type>() { { "msg", typeof(string) }, { "color", typeof(HSV) }, { "intensity", typeof(double) }, { "effect", typeof(LedEffect) }, { "text_effect", typeof(TextEffect) }, { "time_s", typeof(int) } });
            // The layout matches the tail of DisplayText without the text part or the text effect:
            // 0, B, G, R, intensity scaled by 255 and capped at 255, effect, then time_s capped at
            // 255, for 7 bytes in total.
            AddCommand("SetPlateLeds", ActuationModes.ZC_WriteAttributes, "1994/FD7B.00", pars => new byte[] { 0, ColorUtils.HSVtoRGB((HSV)pars["color"]).B, ColorUtils.HSVtoRGB((HSV)pars["color"]).G, ColorUtils.HSVtoRGB((HSV)pars["color"]).R, (byte)Math.Min(255, (int)((double)pars["intensity"] * 255)), (byte)((LedEffect)pars["effect"]), (byte)Math.Min(255, (int)pars["time_s"]) },
                new Dictionary<string, Type>() { { "color", typeof(HSV) }, { "intensity", typeof(double) }, { "effect", typeof(LedEffect) }, { "time_s", typeof(int) } });
            // The payload is a single byte holding the enum's numeric value. The same method name,
            // mode and key are registered again further down.
            AddCommand("SetEnableTime", ActuationModes.OffsetTimeSynchronization, "1994/FD7A.40", pars => new byte[] { (byte)((ShowTimePolicy)pars["timepolicy"])  }, new Dictionary<string, Type>() { { "timepolicy", typeof(ShowTimePolicy) } });
            // Setpoint down and setpoint up share one key and one mode, and their payloads differ
            // only in the second byte, 0x00 for down and 0x01 for up.
            AddCommand("CurrentSetpointDown", ActuationModes.ThermostatHvac, "0000/0201.00", pars => new byte[] { 0x02, 0x00 });
            AddCommand("CurrentSetpointUp", ActuationModes.ThermostatHvac, "0000/0201.00", pars => new byte[] { 0x02, 0x01 });
            // With no calculate function these three entries send an empty payload. They differ
            // only in the two-digit key suffix: 00 for off, 01 for on and 02 for toggle.
            AddCommand("DelayedOff", ActuationModes.DelayedTiming, "1994/FD73.00");
            AddCommand("DelayedOn", ActuationModes.DelayedTiming, "1994/FD73.01");
            AddCommand("DelayedToggle", ActuationModes.DelayedTiming, "1994/FD73.02");
            // This entry has the same name, mode and key as the earlier DisplayText entry, but it
            // reads the text effect from "texteffect" instead of "text_effect". Its Types
            // dictionary lists that same name, so a caller that builds parameters from an entry's
            // Types supplies the key that entry reads.
            AddCommand("DisplayText", ActuationModes.ZC_DisplayText, "1994/FD7A.01", pars => (new byte[] { (byte)System.Text.Encoding.UTF8.GetBytes((string)pars["msg"]).Length }.AsEnumerable().Concat(System.Text.Encoding.UTF8.GetBytes((string)pars["msg"]).AsEnumerable())).Concat(new byte[] { 0, ColorUtils.HSVtoRGB((HSV)pars["color"]).B, ColorUtils.HSVtoRGB((HSV)pars["color"]).G, ColorUtils.HSVtoRGB((HSV)pars["color"]).R, (byte)Math.Min(255, (int)((double)pars["intensity"] * 255)), (byte)((LedEffect)pars["effect"]), (byte)((TextEffect)pars["texteffect"]), (byte)Math.Min(255, (int)pars["time_s"]) }).ToArray(),
                new Dictionary<string, Type>() { { "msg", typeof(string) }, { "color", typeof(HSV) }, { "intensity", typeof(double) }, { "effect", typeof(LedEffect) }, { "texteffect", typeof(TextEffect) }, { "time_s", typeof(int) } });
            // Both entries have empty payloads. Suffix 01 is down and 00 is up, the same split
            // used by the PriorityDown and PriorityUp entries on "0000/0102".
            AddCommand("Down", ActuationModes.LiftAndTilt, "0000/0102.01");
            AddCommand("Up", ActuationModes.LiftAndTilt, "0000/0102.00");
            // The lamella steps reuse the 00 up and 01 down suffixes, but under the "1994" prefix
            // and the Tilt mode.
            AddCommand("LamellaeStepDown", ActuationModes.Tilt, "1994/0102.01");
            AddCommand("LamellaeStepUp", ActuationModes.Tilt, "1994/0102.00");
            // The first byte chooses the direction, 0x01 for MoveDown and 0x00 for MoveUp. The
            // second byte is a fixed 0x0C for both.
            AddCommand("MoveDown", ActuationModes.LevelControl, "0000/0008.05", pars => new byte[] { 0x01, 0x0C });
            AddCommand("MoveUp", ActuationModes.LevelControl, "0000/0008.05", pars => new byte[] { 0x00, 0x0C });
            // PriorityDown is registered twice for StartupOnOff, once on "0000/0102.01" and once
            // on "1994/FD70.03". Both stay in the list as separate entries.
            AddCommand("PriorityDown", ActuationModes.StartupOnOff, "0000/0102.01");
            AddCommand("PriorityDown", ActuationModes.StartupOnOff, "1994/FD70.03");
            // Under OnOffConfiguration the suffixes used are 00 for not set, 02 for off and 03 for
            // on.
            AddCommand("PriorityNotSet", ActuationModes.OnOffConfiguration, "1994/FD71.00");
            AddCommand("PriorityOff", ActuationModes.OnOffConfiguration, "1994/FD71.02");
            AddCommand("PriorityOn", ActuationModes.OnOffConfiguration, "1994/FD71.03");
            AddCommand("PriorityUp", ActuationModes.StartupOnOff, "0000/0102.00");
            AddCommand("PriorityUp", ActuationModes.StartupOnOff, "1994/FD70.02");
            AddCommand("PriorityUpDownNotSet", ActuationModes.StartupOnOff, "1994/FD70.00");
            AddCommand("SetEnableTime", ActuationModes.OffsetTimeSynchronization, "1994/FD7A.40", pars => new byte[] { (byte)((ShowTimePolicy)pars["timepolicy"])  }, new Dictionary<string, Type>() { { "timepolicy", typeof(ShowTimePolicy) } });
            // The lamp colour payload is the luminance YY scaled to one byte, followed by fixed
            // bytes 0x0A and 0x00. YY equal to 1 gives 0xFF, and anything else is scaled by 254,
            // so 0.5 gives 127.
            AddCommand("SetHSV", ActuationModes.LampOutputColor, "0000/0008.04", pars => new byte[] { (byte)(ColorUtils.HSVtoxyY((HSV)pars["hsv"]).YY == 1 ? 0xFF : ColorUtils.HSVtoxyY((HSV)pars["hsv"]).YY * 254), 0x0A, 0x00 },
                new Dictionary<string, Type>() { { "hsv", typeof(HSV) } });
            // Chromaticity x and y are each scaled by 65536, truncated to int and sent low byte
            // first. For example, xx = 0.5 gives 32768 = 0x8000, so the bytes are 0x00 then 0x80,
            // and yy is encoded the same way. Two fixed bytes, 0x0A and 0x00, follow.
            AddCommand("SetHSV", ActuationModes.RGBStripOutputColor, "0000/0300.07", pars => new byte[] { (byte)(((int)(ColorUtils.HSVtoxyY((HSV)pars["hsv"]).xx * 65536)) & 0xFF), (byte)(((int)(ColorUtils.HSVtoxyY((HSV)pars["hsv"]).xx * 65536)) >> 8), (byte)(((int)(ColorUtils.HSVtoxyY((HSV)pars["hsv"]).yy * 65536)) & 0xFF), (byte)(((int)(ColorUtils.HSVtoxyY((HSV)pars["hsv"]).yy * 65536)) >> 8), 0x0A, 0x00 },
                new Dictionary<string, Type>() { { "hsv", typeof(HSV) } });
            // The three timing commands have empty payloads and differ only by suffix: 01 starts,
            // 00 stops and 02 toggles.
            AddCommand("StartTiming", ActuationModes.Timing, "1994/FD72.01");
            // The duration is sent low byte first after a fixed 0x17. For example, 600 = 0x0258
            // gives 0x17, 0x58, 0x02. The cast (ushort)pars["duration"] needs a boxed ushort, so a
            // boxed int throws InvalidCastException.
            AddCommand("StartWarning", ActuationModes.LightBlink, "0000/0502.00", pars => new byte[] { 0x17, (byte)(((ushort)pars["duration"]) & 0xFF), (byte)(((ushort)pars["duration"]) >> 8) },
                new Dictionary<string, Type>() { { "duration", typeof(ushort) } });
            // The step size is Math.Round(25.4) = 25.
            AddCommand("StepDown", ActuationModes.LevelControl, "0000/0008.06", pars => new byte[] { 0x01, (byte)Math.Round(10 * 2.54), 50, 0x00 });
            // This matches StepDown except that the first byte is 0x00, which selects the up
            // direction, as StepPercent also shows.
            AddCommand("StepUp", ActuationModes.LevelControl, "0000/0008.06", pars => new byte[] { 0x00, (byte)Math.Round(10 * 2.54), 50, 0x00 });
            // Stop sends an empty payload. StopMovement, just below, is registered for both
            // LiftAndTilt and Lift on the same key.
            AddCommand("Stop", ActuationModes.LevelControl, "0000/0008.07");
            AddCommand("StopMovement", ActuationModes.LiftAndTilt, "0000/0102.02");
            AddCommand("StopMovement", ActuationModes.Lift, "0000/0102.02");
            AddCommand("StopTiming", ActuationModes.Timing, "1994/FD72.00");
            // StopWarning uses the StartWarning key with an all-zero three-byte payload, so the
            // 0x17 mode byte and the duration are both cleared.
            AddCommand("StopWarning", ActuationModes.LightBlink, "0000/0502.00", pars => new byte[] { 0x00, 0x00, 0x00 });
            AddCommand("ToggleTiming", ActuationModes.Timing, "1994/FD72.02");
            // This second StepUp entry has the same mode and key as the earlier one. Its third
            // byte is 0x0A (10) instead of 50, and both entries remain in the list.
            AddCommand("StepUp", ActuationModes.LevelControl, "0000/0008.06", pars => new byte[] { 0x00, (byte)Math.Round(10 * 2.54), 0x0A, 0x00 });
            // The payload is 0x00, 0x01 and then the scene id. Convert.ToByte accepts any
            // convertible value, so int 3 and string "3" both give 3, and a value above 255 throws
            // OverflowException. The group function ignores its input and always yields 256, and
            // the entry is marked GRPCMD.
            AddCommand("ExecuteScene", ActuationModes.Scene, "0000/0005.05", pars => new byte[] { 0x00, 0x01, Convert.ToByte(pars["sceneId"]) }, group: pars => 256, executionMode: CommandActuationInfo.ExecutionModeEnum.GRPCMD);
            AddCommand("StoreScene", ActuationModes.Scene, "0000/0005.04", pars => new byte[] { Convert.ToByte(pars["sceneId"]) });
            // On and Off for Output have no payload. The target group comes from pars["group"]
            // through Convert.ToUInt16, which accepts an int, and a value above 65535 throws
            // OverflowException.
            AddCommand("On", ActuationModes.Output, "0000/0006.01", group: pars => Convert.ToUInt16(pars["group"]), parameters: new Dictionary<string, Type>() { { "group", typeof(ushort) } }, executionMode: CommandActuationInfo.ExecutionModeEnum.GRPCMD);
            AddCommand("Off", ActuationModes.Output, "0000/0006.00", group: pars => Convert.ToUInt16(pars["group"]), parameters: new Dictionary<string, Type>() { { "group", typeof(ushort) } }, executionMode: CommandActuationInfo.ExecutionModeEnum.GRPCMD);
            // The level is value times 254, passed through Math.Round with its default to-even
            // rule. For example, 0.5 gives 127 and 0.75 gives 190.5, which rounds to 190. The
            // level is followed by 50 and 0x00. The value must be a boxed float.
            AddCommand("DimTo", ActuationModes.LampOutput, "0000/0008.04", pars => new byte[] { (byte)Math.Round((float)pars["value"] * 254f), 50, 0x00 }, new Dictionary<string, Type>() { { "value", typeof(float) } });
            // These entries have empty payloads, and the suffix picks the action: 00 off, 01 on,
            // 02 toggle. Id_switch is given only an Off entry.
            AddCommand("Off", ActuationModes.Id_switch, "0000/0006.00");
            AddCommand("Off", ActuationModes.Lamp, "0000/0006.00");
            AddCommand("On", ActuationModes.Lamp, "0000/0006.01");
            AddCommand("Toggle", ActuationModes.Lamp, "0000/0006.02");
            // A positive percent selects direction 0x00 (up), and zero or a negative percent
            // selects 0x01. The step size is |percent|·254/100 in integer math, capped at 254. For
            // example, 40 gives 101, -150 gives 381 capped to 254, and 0 gives direction 0x01 with
            // step 0. Math.Abs throws OverflowException for int.MinValue.
            AddCommand("StepPercent", ActuationModes.LevelControl, "0000/0008.06", pars => new byte[] { (int)pars["percent"] > 0 ? (byte)0x00 : (byte)0x01, (byte)Math.Min(254, (Math.Abs((int)pars["percent"])) * 254 / 100), 50, 0x00 }, new Dictionary<string, Type>() { {"percent", typeof(int)} });
        }

        /// <summary>
        /// Defaults maps a name to a boxed starting value. The keys are plain names, not the
        /// attribute keys used in AttributeTypes.
        /// </summary>
        private void AddDefaults()
        {
            Default("Alarms", false);
            Default("ApparentPower", 0.0f);
            Default("AuxState", false);
            // Boxing a float? that holds a value stores a plain boxed float. Entries written as
            // (float?)0.0 are therefore indistinguishable from 0.0f entries, and unboxing them as
            // either float or float? succeeds.
            Default("BatteryLevel", (float?)0.0);
            Default("CanEnable", false);
            Default("ComputedThermalGradient", (float?)0.0);
            Default("ConsumedEnergy", 0.0f);
            Default("ConsumedEnergyL1", 0.0f);
            Default("ConsumedEnergyL2", 0.0f);
            Default("ConsumedEnergyL3", 0.0f);
            Default("ConsumedEnergyTotal", 0.0f);
            Default("ConsumedPower", 0.0f);
            // ConsumedPower is set a second time here. Default writes through the indexer, so this
            // value replaces the one above, and because of nullable boxing the stored object is a
            // float 0 in both cases.
            Default("ConsumedPower", (float?)0.0);
            Default("ConsumedPowerL1", 0.0f);
            Default("ConsumedPowerL2", 0.0f);
            Default("ConsumedPowerL3", 0.0f);
            Default("ConsumedPowerTotal", 0.0f);
            Default("ConsumedReactiveEnergy", 0.0f);
            Default("ConsumedReactiveEnergyL1", 0.0f);
            Default("ConsumedReactiveEnergyL2", 0.0f);
            Default("ConsumedReactiveEnergyL3", 0.0f);
            Default("ConsumedReactiveEnergyTotal", 0.0f);
            Default("CoolAperture", (float?)0.0);
            Default("CoolOnOff", false);
            Default("CoolSetpointCom", 0.0f);
            Default("CoolSetpointEco", 0.0f);
            Default("CoolSetpointOff", 0.0f);
            Default("CoolSetpointPre", 0.0f);
            Default("CurrentHeatCool", CoolHeatMode.HEAT_OFF_COOL_OFF);
            // default(T) stores the type's default value, boxed, which is null when T is a
            // reference type.
            Default("CurrentPlayMode", default(SpeakerGroupPlayMode));
            Default("CurrentPlaybackStatus", default(SpeakerGroupPlaybackState));
            Default("CurrentSetpoint", 0.0f);
            Default("CurrentTrackDuration", (int?)0);
            // A null value is stored under the key, so ContainsKey is true while the value read
            // back is null. HvacPreviousMode and TimeoutElapsed below behave the same way.
            Default("CurrentTrackName", null);
            Default("CurrentTrackPosition", (int?)0);
            Default("DehumidifierOnOff", false);
            Default("DimmingValue", 0.0f);
            Default("Distance", (int?)0);
            Default("ElectricalCurrentRMS", 0.0f);
            Default("ElectricalCurrentRMS_L1", 0.0f);
            Default("ElectricalCurrentRMS_L2", 0.0f);
            Default("ElectricalCurrentRMS_L3", 0.0f);
            Default("ElectricalCurrentRMS_Total", 0.0f);
            Default("ElectricalFrequency", 0.0f);
            Default("FloorTemperatureAlarmActive", false);
            Default("ForceControl", false);
            Default("ForceUpDownControl", false);
            Default("ForceUpDownDirection", default(UpDown));
            Default("ForceValue", false);
            // A new HSV instance is created once during construction. Every reader of
            // Defaults["HSV"] gets that one object, not a fresh copy per read.
            Default("HSV", new HSV());
            Default("HandleState", false);
            Default("HeatAperture", (float?)0.0);
            Default("HeatOnOff", false);
            Default("HeatSetpointCom", 0.0f);
            Default("HeatSetpointEco", 0.0f);
            Default("HeatSetpointOff", 0.0f);
            Default("HeatSetpointPre", 0.0f);
            Default("HumidifierOnOff", false);
            Default("Humidity", (float?)0.0);
            Default("HvacCurrentMode", HvacMode.Off);
            Default("HvacPreviousMode", null);
            Default("IceAlarm", false);
            Default("IsActivated", false);
            Default("IsActive", false);
            Default("IsDelayedActive", false);
            Default("IsEnabled", false);
            Default("IsInStandbyMode", false);
            Default("IsIncluded", false);
            Default("IsLocked", false);
            Default("IsMoving", false);
            Default("PresenceTrigger", false);
            Default("IsOpen", false);
            Default("IsSetpointForced", false);
            Default("IsShiftActive", false);
            Default("IsThermostatInManualMode", false);
            Default("IsTimingActive", false);
            Default("IsToFCovered", false);
            Default("IsTouchEnabled", false);
            Default("LamellaePosition", (float?)0.0);
            Default("Lux", (float?)0.0);
            Default("LuxThreshold", (double?)0);
            Default("MovingDirection", default(UpDown));
            Default("NetPower", 0.0f);
            Default("NetPowerL1", 0.0f);
            Default("NetPowerL2", 0.0f);
            Default("NetPowerL3", 0.0f);
            Default("NetPowerTotal", 0.0f);
            Default("OnOff", false);
            Default("Position", (float?)0.0);
            Default("PowerFactor", 0.0f);
            Default("PowerFactorL1", 0.0f);
            Default("PowerFactorL2", 0.0f);
            Default("PowerFactorL3", 0.0f);
            Default("PowerFactorTotal", 0.0f);
            Default("ProducedEnergy", 0.0f);
            Default("ProducedEnergyL1", 0.0f);
            Default("ProducedEnergyL2", 0.0f);
            Default("ProducedEnergyL3", 0.0f);
            Default("ProducedEnergyTotal", 0.0f);
            Default("ProducedPower", 0.0f);
            Default("ProducedPowerL1", 0.0f);
            Default("ProducedPowerL2", 0.0f);
            Default("ProducedPowerL3", 0.0f);
            Default("ProducedPowerTotal", 0.0f);
            Default("ProducedReactiveEnergy", 0.0f);
            Default("ProducedReactiveEnergyL1", 0.0f);
            Default("ProducedReactiveEnergyL2", 0.0f);
            Default("ProducedReactiveEnergyL3", 0.0f);
            Default("ProducedReactiveEnergyTotal", 0.0f);
            Default("RainAlarm", false);
            Default("ReactivePower", 0.0f);
            Default("RestartsCounter", (int?)0);
            Default("PropertySetpoint", 0.0f);
            Default("SetpointMode", SetpointMode.Off);
            Default("StartedAutotestsCounter", (int?)0);
            Default("SuccessfulAutotestsCounter", (int?)0);
            Default("Temperature", (float?)0.0);
            Default("TemperatureK", (int?)0);
            Default("ThermalComfortReached", false);
            Default("Threshold", (ushort?)0);
            Default("TimeToNextAutotestMin", (int?)0);
            Default("TimeoutElapsed", null);
            Default("VLine", (int?)0);
            Default("Value", (double?)0.0);
            Default("VoltageRMS", 0.0f);
            Default("VoltageRMS_L1_L2", 0.0f);
            Default("VoltageRMS_L1_N", 0.0f);
            Default("VoltageRMS_L2_L3", 0.0f);
            Default("VoltageRMS_L2_N", 0.0f);
            Default("VoltageRMS_L3_L1", 0.0f);
            Default("VoltageRMS_L3_N", 0.0f);
            Default("VolumeLevel", (float?)0.0);
            Default("WindAlarm", false);
        }

        /// <summary>
        /// Appends one write-attribute entry whose ExecutionMode is always WRITEATTR. There is no
        /// group or execution-mode argument, so Group is never assigned here.
        /// </summary>
        private void AddWriteAttribute(string methodName,
            ActuationModes actuationMode,
            string clusterIdattrOrCmd,
            Func<IDictionary<string, object>, byte[]> calculate = null,
            IDictionary<string, Type> parameters = null)
        {
            // As in AddCommand, Calculate falls back to a delegate that returns a new empty array,
            // and Types falls back to an empty dictionary.
            CommandActuationInfos.Add(new CommandActuationInfo
            {
                MethodName = methodName,
                ActuationMode = actuationMode,
                MfgClusterCmdOrAttr = clusterIdattrOrCmd,
                Calculate = calculate ?? (_ => new byte[] { }),
                Types = parameters ?? new Dictionary<string, Type>(),
                ExecutionMode = CommandActuationInfo.ExecutionModeEnum.WRITEATTR
            });
        }

        /// <summary>
        /// These keys use the four-digit attribute form. BitConverter.GetBytes follows the
        /// machine's byte order (BitConverter.IsLittleEndian), so the byte examples below assume a
        /// little-endian host.
        /// </summary>
        private void AddWriteAttributes()
        {
            // The payload ignores pars and is always the 4-byte int 1, which is 1, 0, 0, 0.
            AddWriteAttribute("OccupiedAction", ActuationModes.Main, "0000/0406.0000", pars => BitConverter.GetBytes(1));
            // ResetWindAlarm sends an empty payload to the same key that SetWindAlarm and SetValue
            // write.
            AddWriteAttribute("ResetWindAlarm", ActuationModes.WindAndRainSensor, "0000/000F.0055");
            // The mode int is sent as 4 bytes, so 3 gives 3, 0, 0, 0. The cast needs pars["mode"]
            // to be boxed as int.
            AddWriteAttribute("SetSystemMode", ActuationModes.HvacFanController, "0000/0201.001C", pars => BitConverter.GetBytes((int)pars["mode"]), new Dictionary<string, Type>() { { "mode", typeof(int) } });
            AddWriteAttribute("SetSeason", ActuationModes.HvacFanController, "1994/0201.0600", pars => BitConverter.GetBytes((int)pars["value"]),
                new Dictionary<string, Type>() { { "value", typeof(int) } });
            // Here the float is multiplied by 100 and sent as a 4-byte IEEE float, not as an
            // integer. For example, 21.5 gives the float 2150.
            AddWriteAttribute("SetCoolOffTemperature", ActuationModes.HvacFCU, "1994/0201.1000", pars => BitConverter.GetBytes((float)pars["value"] * 100.0f),
                new Dictionary<string, Type>() { { "value", typeof(float) } });
            AddWriteAttribute("SetCoolValue", ActuationModes.HvacFanCoil, "0000/0201.0007", pars => BitConverter.GetBytes((float)pars["value"] * 100.0f),
                new Dictionary<string, Type>() { { "value", typeof(float) } });
            AddWriteAttribute("SetHeatOffTemperature", ActuationModes.SM_HvacFan, "1994/0201.1001", pars => BitConverter.GetBytes((float)pars["value"] * 100.0f),
                new Dictionary<string, Type>() { { "value", typeof(float) } });
            AddWriteAttribute("SetHeatValue", ActuationModes.HvacFanCoil, "0000/0201.0008", pars => BitConverter.GetBytes((float)pars["value"] * 100.0f),
                new Dictionary<string, Type>() { { "value", typeof(float) } });
            // Here the scaled value is cast to short, which truncates toward zero, and sent as 2
            // bytes. For example, 21.5 gives 2150 = 0x0866, sent as 0x66, 0x08, and 21.555 gives
            // 2155.5, which becomes 2155.
            AddWriteAttribute("SetCoolSetpoint", ActuationModes.HvactFan, "0000/0201.0011", pars => BitConverter.GetBytes((short)((float)pars["value"] * 100)),
                new Dictionary<string, Type>() { { "value", typeof(float) } });
            AddWriteAttribute("SetHeatSetpoint", ActuationModes.HvactFan, "0000/0201.0012", pars => BitConverter.GetBytes((short)((float)pars["value"] * 100)),
                new Dictionary<string, Type>() { { "value", typeof(float) } });
            // Zero gives the 4-byte int 0, and any other double, negative ones included, gives the
            // 4-byte int 1. The float literal 0.0f is widened to double for the comparison.
            AddWriteAttribute("SetValue", ActuationModes.ProtectionUnit, "0000/000F.0055", pars => BitConverter.GetBytes(((double)pars["value"]) != 0.0f ? 1 : 0),
                new Dictionary<string, Type>() { { "value", typeof(double) } });
            // The payload ignores pars and is always the single byte 1 that GetBytes(true)
            // returns.
            AddWriteAttribute("SetWindAlarm", ActuationModes.WindAndRainSensor, "0000/000F.0055", pars => BitConverter.GetBytes(true));
            AddWriteAttribute("SetTemporaryForcedSetpoint", ActuationModes.HvactFan, "1994/0201.0800", pars => BitConverter.GetBytes((short)((float)pars["value"] * 100)),
                new Dictionary<string, Type>() { { "value", typeof(float) } });
            // The int is narrowed to short and sent as 2 bytes. For example, 90 gives 0x5A, 0x00.
            AddWriteAttribute("SetTemporaryForcedSetpointDuration", ActuationModes.HvactFan, "1994/0201.0801", pars => BitConverter.GetBytes((short)((int)pars["value"])),
                new Dictionary<string, Type>() { { "value", typeof(int) } });
            // A bool converts to a single byte, 1 for true and 0 for false.
            AddWriteAttribute("SetRemoteControlMode", ActuationModes.HvactFan, "1994/0201.0900", pars => BitConverter.GetBytes((bool)pars["mode"]),
                new Dictionary<string, Type>() { { "mode", typeof(bool) } });
            // This uses the same short-times-100 encoding as SetCoolSetpoint, on its own key. The
            // cool variant on the next entry does the same.
            AddWriteAttribute("SetRemoteControlOccupiedHeatSetpoint", ActuationModes.HvactFan, "1994/0201.0901", pars => BitConverter.GetBytes((short)((float)pars["value"] * 100)),
                new Dictionary<string, Type>() { { "value", typeof(float) } });
            AddWriteAttribute("SetRemoteControlOccupiedCoolSetpoint", ActuationModes.HvactFan, "1994/0201.0902", pars => BitConverter.GetBytes((short)((float)pars["value"] * 100)),
                new Dictionary<string, Type>() { { "value", typeof(float) } });
        }

        /// <summary>
        /// Stores one default value. Because it writes through the indexer, a repeated key keeps
        /// the last value written, and null is accepted as a value.
        /// </summary>
        private void Default(string key, object value)
        {
            Defaults[key] = value;
        }
    }
}
