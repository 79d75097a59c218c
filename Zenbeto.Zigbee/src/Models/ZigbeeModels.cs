/*
 * Defines request, response and table records for Zigbee messages, along with a codec that turns
 * typed attribute values into byte sequences and reads them back. ZigbeeAttributeHelpers holds two
 * matching switches keyed by one set of type codes, and each switch advances through the same byte
 * layout. Scene and SceneExtension use that codec, together with a per-cluster list of type codes,
 * to convert a scene's extension field set between raw bytes and decoded values.
 * ZigbeeReadAttributeResponseBuilder appends encoded attribute records after a header it writes in
 * its constructor. The remaining types are plain holders, enums and constants.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using System.Text;
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Common;


namespace Zenbeto.Zigbee.Models
{
	public class ReadRemoteLqiEntry
	{
		public string ExtendedPanId { get; set; }
		public string ExtendedAddress { get; set; }
		public string NetworkAddress { get; set; }
		public int DeviceType { get; set; }
		public int RxOnWhenIdle { get; set; }
		public int Relationship { get; set; }
		public int PermitJoining { get; set; }
		public byte Depth { get; set; }
		public byte Lqi { get; set; }
	}

	/// <summary>
	/// StartIndex and NeighborTableListCount locate this page inside the NeighborTableEntries
	/// total, and NeighborTableList starts empty rather than null.
	/// </summary>
	public class ReadRemoteLqiResponse
	{
		public byte Status { get; set; }
		public byte NeighborTableEntries { get; set; }
		public byte StartIndex { get; set; }
		public byte NeighborTableListCount { get; set; }
		public List<ReadRemoteLqiEntry> NeighborTableList { get; set; } = new List<ReadRemoteLqiEntry>();
	}

	public class ReadServerReportingConfigParams
	{
		public string ieee { get; set; }
		public ushort addr { get; set; }
		public byte endPoint { get; set; }
		public ushort clusterId { get; set; }
		public List<ushort> attributeIds { get; set; }
		public ushort MfgCode { get; set; }
		/// <summary>
		/// Stays 0x0104 unless the caller sets another profile, and ToString prints it inside
		/// braces.
		/// </summary>
		public ushort profileId { get; set; } = 0x0104;

		/// <summary>
		/// Example: addr 0x1A2B, endPoint 1, clusterId 0x0702, MfgCode 0 and ids {0, 1024} give
		/// "[-&gt;0x1A2B.1 C-&gt;S 0x0702.READ_REPORTING_CONFIG(0, 1024) {0x0104}]". A nonzero
		/// MfgCode is printed in decimal and followed by "/".
		/// </summary>
		public override string ToString()
		{
			return $"[->0x{addr:X4}.{endPoint} C->S 0x{clusterId:X4}.{(MfgCode > 0 ? MfgCode + "/" : "")}READ_REPORTING_CONFIG({string.Join(", ", attributeIds)}) {{0x{profileId:X4}}}]";
		}
	}

	/// <summary>
	/// Extensions starts empty, so both loops below do nothing until the list has entries.
	/// </summary>
	public class Scene
	{
		public ZCLStatus Status { get; set; }
		public ushort GroupId { get; set; }
		public byte SceneId { get; set; }
		public string Name { get; set; }
		public ushort TransitionTime { get; set; }
		public List<SceneExtension> Extensions { get; set; } = new List<SceneExtension>();

		/// <summary>
		/// typesMap maps a cluster id to an ordered list of type codes, one code per attribute
		/// value. A null map returns early, which matters because FillExtension indexes the map
		/// without checking it for null.
		/// </summary>
		public void FillExtensions(Dictionary<ushort, byte[]> typesMap)
		{
			if (typesMap == null)
				return;

			foreach (var extension in Extensions)
			{
				extension.FillExtension(typesMap);
			}
		}
		/// <summary>
		/// This is the reverse of FillExtensions: each extension's raw bytes are turned into
		/// values. A null map leaves every extension unchanged.
		/// </summary>
		public void DecodeExtensions(Dictionary<ushort, byte[]> typesMap)
		{
			if (typesMap == null)
				return;

			foreach (var extension in Extensions)
			{
				extension.DecodeExtension(typesMap);
			}
		}
	}

	/// <summary>
	/// ExtensionFieldSet holds the raw bytes and DecodedAttributeValues holds their decoded form.
	/// The field set starts as an empty array, so ToBinary and DecodeExtension work before it is
	/// assigned.
	/// </summary>
	public class SceneExtension
	{
		public ushort ClusterId { get; set; }
		public byte[] ExtensionFieldSet { get; set; } = new byte[0];
		public object[] DecodedAttributeValues { get; set; }

		/// <summary>
		/// Writes the cluster id as two bytes in BitConverter order, then one length byte, then the
		/// field set. On a little-endian machine, ClusterId 0x0006 with field set {01} gives 06 00
		/// 01 01.
		/// </summary>
		public IEnumerable<byte> ToBinary()
		{
			return BitConverter.GetBytes(ClusterId)
					.Concat(new[] { (byte)ExtensionFieldSet.Length })
					.Concat(ExtensionFieldSet);
		}
		/// <summary>
		/// Encodes each decoded value with the type code at the same index and replaces
		/// ExtensionFieldSet with the result. When there are no decoded values, or no type list for
		/// this cluster, the field set is left as it was.
		/// </summary>
		public void FillExtension(Dictionary<ushort, byte[]> typesMap)
		{
			if (DecodedAttributeValues != null && typesMap.ContainsKey(ClusterId))
			{
				var data = new List<byte>();
				for (int i = 0; i < DecodedAttributeValues.Length; i++)
				{
					// Encoding stops at the shorter of the two lists, so a value with no matching
					// type code is dropped.
					if (i >= typesMap[ClusterId].Length) break;

					data.AddRange(ZigbeeAttributeHelpers.GetZigbeeValueBytes(new ZigbeeAttributeValue { Type = typesMap[ClusterId][i], Value = DecodedAttributeValues[i] }));
				}
				ExtensionFieldSet = data.ToArray();
			}
		}
		/// <summary>
		/// The loop has no increment because the decoder advances i past each value it reads.
		/// Decoding stops when the bytes or the type codes run out. Example: types {0x10, 0x21} and
		/// bytes 01 34 12 give [true, 0x1234], with i ending at 3.
		/// </summary>
		public void DecodeExtension(Dictionary<ushort, byte[]> typesMap)
		{
			if (typesMap?.ContainsKey(ClusterId) == true)
			{
				// k selects the next type code, while i tracks the byte position.
				var k = 0;
				var attributeValues = new List<object>();
				for (int i = 0; i < ExtensionFieldSet.Length;)
				{
					// A null type list counts as empty, so nothing is decoded and
					// DecodedAttributeValues becomes an empty array.
					if (k >= (typesMap[ClusterId]?.Length ?? 0))
						break;

					attributeValues.Add(ZigbeeAttributeHelpers.FromZigbeeValueBytes(typesMap[ClusterId][k++],
							ExtensionFieldSet, ref i));
				}
				DecodedAttributeValues = attributeValues.ToArray();
			}
		}
	}

	public class SceneMembershipInfo
	{
		public ZCLStatus Status { get; set; }
		public byte? Available { get; set; }
		public ushort GroupId { get; set; }
		public byte[] Scenes { get; set; }
	}

	/// <summary>
	/// Each tagged field carries the attribute id it corresponds to. Available has no tag and is
	/// nullable.
	/// </summary>
	public class ScenesInfo
	{
		[AttributeId(0x0000)]
		public byte SceneCount;
		[AttributeId(0x0001)]
		public byte CurrentScene;
		[AttributeId(0x0002)]
		public ushort CurrentGroup;
		[AttributeId(0x0003)]
		public bool SceneValid;
		[AttributeId(0x0004)]
		public byte NameSupport;
		public byte? Available;
	}

	public class SendCommandParams
	{
		public string ieee { get; set; }
		public ushort addr { get; set; }
		public byte endPoint { get; set; }
		public ushort clusterId { get; set; }
		public byte commandId { get; set; }
		public ushort MfgCode { get; set; }
		public bool serverToClient { get; set; }
		public ushort profileId { get; set; } = 0x0104;
		public byte[] parameters { get; set; } = new byte[0];

		/// <summary>
		/// serverToClient only changes the arrow text here. Example: addr 0x1A2B, endPoint 1,
		/// cluster 6, command 1 and no parameters give "[-&gt;0x1A2B.1 C-&gt;S 0x0006.1()
		/// {0x0104}]". Parameter bytes are printed in decimal, separated by commas.
		/// </summary>
		public override string ToString()
		{
			return $"[->0x{addr:X4}.{endPoint} {(serverToClient ? "S->C" : "C->S")} 0x{clusterId:X4}.{(MfgCode > 0 ? MfgCode + "/" : "")}{commandId}({string.Join(", ", parameters)}) {{0x{profileId:X4}}}]";
		}
	}

	public class SimpleDescResponse
	{
		public byte Status { get; set; }
		public string NWKAddrOfInterest { get; set; }
		public byte Length { get; set; }
		public SimpleDescriptor SimpleDescriptor { get; set; }
	}

	public class SimpleDescriptor
	{
		public byte Endpoint { get; set; }
		public ushort ApplicationProfileIdentifier { get; set; }
		public ushort ApplicationDeviceIdentifier { get; set; }
		public byte ApplicationDeviceVersion { get; set; }
		public byte ApplicationInputClusterCount { get; set; }
		public string ApplicationInputClusterList { get; set; }
		public byte ApplicationOutputClusterCount { get; set; }
		public string ApplicationOutputClusterList { get; set; }
	}

	/// <summary>
	/// The read-only flags are bits of Options. Example: Options 0x0212 gives ApplicationID 2,
	/// CommunicationMode true, SecurityUse true, and the other flags false.
	/// </summary>
	public class SinkTableEntry
	{
		public ushort Options { get; set; }
		public byte ApplicationID => (byte)(Options & 0x07);
		public bool CommunicationMode => (Options & 0x10) > 0;
		public bool SequenceNumberCapabilities => (Options & 0x20) > 0;
		public bool AssignedAlias => (Options & 0x100) > 0;
		public bool SecurityUse => (Options & 0x200) > 0;
		public string GPDId { get; set; }
		public byte Endpoint { get; set; }
		public byte DeviceID { get; set; }
		public string GroupList { get; set; }
		public ushort GPDAssignedAlias { get; set; }
		public byte GroupcastRadius { get; set; }
		public byte SecurityOptions { get; set; }
		public string GPDSecurityFrameCounter { get; set; }
		public string GPDKey { get; set; }
	}
	/// <summary>
	/// EntriesData keeps the raw form, and Entries starts empty rather than null.
	/// </summary>
	public class SinkTableResponse
	{
		public byte Status { get; set; }
		public byte TotalEntries { get; set; }
		public byte StartIndex { get; set; }
		public byte EntriesCount { get; set; }
		public string EntriesData { get; set; }
		public List<SinkTableEntry> Entries { get; set; } = new List<SinkTableEntry>();
	}
	public enum TranslationTableResponseStatus : byte
	{
		SUCCESS = 0,
	}
	public class TranslationTableEntry
	{
		public string GPDId { get; set; }
		public byte GPDEndpoint { get; set; }
		public byte GPDCommandId { get; set; }
		public byte Endpoint { get; set; }
		public ushort ProfileId { get; set; }
		public ushort ClusterId { get; set; }
		public byte ZigbeeCommandId { get; set; }
		public byte ZigbeeCommandPayloadLength { get; set; }
		public string ZigbeeCommandPayload { get; set; }
		public byte AdditionalInformationalBlockLength { get; set; }
		public string OptionRecord { get; set; }
	}
	public class TranslationTableResponse
	{
		public TranslationTableResponseStatus Status { get; set; }
		public byte Options { get; set; }
		public byte TotalEntries { get; set; }
		public byte StartIndex { get; set; }
		public byte EntriesCount { get; set; }
		/// <summary>
		/// Tests bit 0x08 of Options, so Options 0x0C gives true and 0x04 gives false.
		/// </summary>
		public bool AdditionalInformationalBlockPresent => (Options & 0x08) > 0; 
		public List<TranslationTableEntry> Entries { get; set; } = new List<TranslationTableEntry>();
	}
	public class TranslationTableUpsertRequestParams
	{
		public string GpdDevice { get; set; }
		public byte GpdCommandId { get; set; }
		public byte ZclEndPoint { get; set; }
		public ushort ZclProfile { get; set; }
		public ushort ZclCluster { get; set; }
		public List<TranslationTableUpsertRequestParamsInfo> Info { get; set; }
	}
	public class TranslationTableUpsertRequestParamsInfo
	{
		public byte ZclCommand { get; set; }
		public byte[] ZclCommandPayload { get; set; }
		public byte[] AdditionalBlockInfo { get; set; }
	}
	public class TranslationTableDeleteRequestParams
	{
		public string GpdDevice { get; set; }
		public byte GpdCommandId { get; set; }
		public byte ZclEndPoint { get; set; }
		public ushort ZclProfile { get; set; }
		public ushort ZclCluster { get; set; }
	}

	/// <summary>
	/// Each value carries its own type code, which is what GetZigbeeValueBytes needs to pick an
	/// encoding.
	/// </summary>
	public class WriteAttributesParams
	{
		public string ieee { get; set; }
		public ushort addr { get; set; }
		public byte endPoint { get; set; }
		public ushort clusterId { get; set; }
		public Dictionary<ushort, ZigbeeAttributeValue> attributeValues { get; set; }
		public ushort MfgCode { get; set; }
		public bool serverToClient { get; set; }
		public ushort profileId { get; set; } = 0x0104;
	}

	public class ZigbeeApsDeDataConfirm
	{
		public ZigbeeApsDeDataConfirmStatus Status { get; set; }
		public uint TxTime { get; set; }
		public byte ConfirmID { get; set; }
	}

	/// <summary>
	/// The encoder and the decoder must use the same byte width for each type code, or values will
	/// not round-trip, so adding a type means changing both switches. Multi-byte numbers go through
	/// BitConverter and so follow the machine's byte order.
	/// </summary>
	public static class ZigbeeAttributeHelpers
	{
		/// <summary>
		/// Only codes 0x20–0x2F, 0x38–0x3F and 0xE0–0xE7 reach the encoder. Every other code yields
		/// an empty sequence instead of throwing. Example: 0x10 gives no bytes, while 0x21 gives
		/// two.
		/// </summary>
		public static IEnumerable<byte> GetZigbeeValueBytesIgnoreDiscrete(ZigbeeAttributeValue v)
		{
			if (v.Type < 0x20
					||
					v.Type >= 0x30 && v.Type <= 0x37
					||
					v.Type >= 0x40 && v.Type < 0xE0
					||
					v.Type >= 0xE8)
				return new byte[0];

			return GetZigbeeValueBytes(v);
		}

		public static IEnumerable<byte> GetZigbeeValueBytes(byte type, object value)
		{
			return GetZigbeeValueBytes(new ZigbeeAttributeValue { Value = value, Type = type });
		}

		/// <summary>
		/// Values pass through Convert, so any convertible input works, such as an int for a
		/// one-byte code. An unknown code throws InvalidOperationException.
		/// </summary>
		public static IEnumerable<byte> GetZigbeeValueBytes(this ZigbeeAttributeValue v)
		{
			switch (v.Type)
			{
				case 0x08:
				case 0x18:
				case 0x20:
				case 0x30:
					return new[] { Convert.ToByte(v.Value) };
				case 0x10:
					return new[] { (byte)(Convert.ToBoolean(v.Value) ? 1 : 0) };
				case 0x28:
					return new[] { (byte)Convert.ToSByte(v.Value) };
				case 0x09:
				case 0x19:
				case 0x21:
				case 0x31:
				case 0xE8:
				case 0xE9:
					return BitConverter.GetBytes(Convert.ToUInt16(v.Value));
				case 0x29:
					return BitConverter.GetBytes(Convert.ToInt16(v.Value));
				case 0x0B:
				case 0x1B:
				case 0x23:
				case 0xE0:
				case 0xE1:
				case 0xE2:
				case 0xEA:
					return BitConverter.GetBytes(Convert.ToUInt32(v.Value));
				case 0x2A:
					// Keeps the low three bytes of the Int32, so -2 becomes FE FF FF on
					// little-endian.
					return BitConverter.GetBytes(Convert.ToInt32(v.Value)).Take(3);
				case 0x2B:
					return BitConverter.GetBytes(Convert.ToInt32(v.Value));
				case 0x38:
					// Converts through FloatUtils to a 16-bit half value, which is written as two
					// bytes.
					return BitConverter.GetBytes(Utils.FloatUtils.FloatToFloat16(Convert.ToSingle(v.Value)));
				case 0x39:
					return BitConverter.GetBytes(Convert.ToSingle(v.Value));
				case 0x3A:
					return BitConverter.GetBytes(Convert.ToDouble(v.Value));
				case 0x0A:
				case 0x0C:
				case 0x0D:
				case 0x0E:
				case 0x0F:
					// The width is Type - 0x0A + 3, so 0x0A gives 3 bytes, 0x0C gives 5 and 0x0F
					// gives 8. Higher bytes of the UInt64 are discarded.
					return BitConverter.GetBytes(Convert.ToUInt64(v.Value)).Take(v.Type - 0x0A + 3);
				case 0x1A:
				case 0x1C:
				case 0x1D:
				case 0x1E:
				case 0x1F:
					// Uses the same width rule from 0x1A, so 0x1A gives 3 bytes and 0x1F gives 8.
					return BitConverter.GetBytes(Convert.ToUInt64(v.Value)).Take(v.Type - 0x1A + 3);
				case 0x22:
					// The width works out to 3 bytes, and the second Take caps it at 3 in any
					// case.
					return BitConverter.GetBytes(Convert.ToUInt64(v.Value)).Take(v.Type - 0x22 + 3).Take(3);
				case 0x24:
				case 0x25:
				case 0x26:
				case 0x27:
					// The width is Type - 0x22 + 3, so 0x24 gives 5 bytes and 0x27 gives 8.
					return BitConverter.GetBytes(Convert.ToUInt64(v.Value)).Take(v.Type - 0x22 + 3);
				case 0x2C:
				case 0x2D:
				case 0x2E:
				case 0x2F:
					// 0x2C gives 5 bytes and 0x2F gives 8. An enumerable Value is used as raw
					// bytes, and its elements must be boxed bytes. Any other Value is converted to
					// Int64 first.
					return (v.Value is System.Collections.IEnumerable ? (v.Value as System.Collections.IEnumerable).Cast<byte>() : BitConverter.GetBytes(Convert.ToInt64(v.Value))).Take(v.Type - 0x2A + 3);
				case 0x41:
					{
						var data = (byte[])v.Value;
						// The limit is 254 because the decoder reads a length byte of 0xFF as
						// null. A 254-byte array encodes to 255 bytes, including the length
						// prefix.
						if (data.Length >= 0xFF)
							throw new OverflowException("Maxiumum data size for this Zigbee type is 254 bytes");

						return new[] { (byte)data.Length }.Concat(data);
					}
				case 0x42:
					{
						// The limit applies to the UTF-8 byte count, not the character count, so
						// multibyte characters reach it sooner.
						var data = System.Text.Encoding.UTF8.GetBytes(v.Value.ToString());
						if (data.Length >= 0xFF)
							throw new OverflowException("Maxiumum data size for this Zigbee type is 254 bytes");

						return new[] { (byte)data.Length }.Concat(data);
					}
				case 0x43:
					{
						var data = (byte[])v.Value;
						// Here the length prefix is two bytes, and 0xFFFF is the null marker on
						// decode, so lengths stop at 65534.
						if (data.Length >= 0xFFFF)
							throw new OverflowException("Maxiumum data size for this Zigbee type is 65534 bytes");

						return BitConverter.GetBytes((ushort)data.Length).Concat(data);
					}
				case 0x44:
					{
						var data = System.Text.Encoding.UTF8.GetBytes(v.Value.ToString());
						if (data.Length >= 0xFFFF)
							throw new OverflowException("Maxiumum data size for this Zigbee type is 65534 bytes");

						return BitConverter.GetBytes((ushort)data.Length).Concat(data);
					}
				case 0x48:
				case 0x4C:
				case 0x50:
				case 0x51:
					{
						// Writes a two-byte count followed by the elements, and Value is
						// enumerated once for each. The elements must be boxed bytes.
						var byteCount = (v.Value as System.Collections.IEnumerable).Cast<byte>().Count();

						return BitConverter.GetBytes((ushort)byteCount).Concat((v.Value as System.Collections.IEnumerable).Cast<byte>());
					}
				case 0xF0:
					// Value is parsed as a hex string into 8 bytes, which matches the 16-digit hex
					// string the decoder returns for this code.
					return BitConverter.GetBytes(ulong.Parse(v.Value.ToString(), System.Globalization.NumberStyles.HexNumber));
				case 0xF1:
					// Only the first 16 elements are written, so a shorter input gives fewer
					// bytes.
					return (v.Value as System.Collections.IEnumerable).Cast<byte>().Take(16);
				default:
					throw new InvalidOperationException($"Unrecognized Zigbee Attribute type {v.Type}");

			}
		}


		/// <summary>
		/// Passes the same code ranges as GetZigbeeValueBytesIgnoreDiscrete. A skipped code returns
		/// null and leaves j unchanged.
		/// </summary>
		public static object FromZigbeeValueBytesIgnoreDiscrete(byte zigbeeType, byte[] data, ref int j)
		{
			if (zigbeeType < 0x20
					||
					zigbeeType >= 0x30 && zigbeeType <= 0x37
					||
					zigbeeType >= 0x40 && zigbeeType < 0xE0
					||
					zigbeeType >= 0xE8)
				return null;

			return FromZigbeeValueBytes(zigbeeType, data, ref j);
		}

		/// <summary>
		/// Reads one value starting at data[j] and advances j by the number of bytes consumed, so
		/// repeated calls walk a buffer value by value. The boxed result type depends on the code:
		/// byte, bool, sbyte, ushort, uint, ulong, string or byte[]. Reading past the end of the
		/// array throws.
		/// </summary>
		public static object FromZigbeeValueBytes(byte zigbeeType, byte[] data, ref int j)
		{
			object v;
			switch (zigbeeType)
			{
				case 0x08:
				case 0x18:
				case 0x20:
				case 0x30:
					v = data[j];
					j += 1;
					break;
				case 0x10:
					v = data[j] != 0;
					j += 1;
					break;
				case 0x28:
					v = (sbyte)data[j];
					j += 1;
					break;
				case 0x09:
				case 0x19:
				case 0x21:
				case 0x31:
				case 0xE8:
				case 0xE9:
					v = BitConverter.ToUInt16(data, j);
					j += 2;
					break;
				case 0x29:
					v = BitConverter.ToInt16(data, j);
					j += 2;
					break;
				case 0x0B:
				case 0x1B:
				case 0x23:
				case 0xE0:
				case 0xE1:
				case 0xE2:
				case 0xEA:
					v = BitConverter.ToUInt32(data, j);
					j += 4;
					break;
				case 0x22:
					// Assembles three bytes low byte first, so 01 02 03 becomes 0x030201.
					v = (uint)(data[j] + (data[j + 1] << 8) + (data[j + 2] << 16));
					j += 3;
					break;
				case 0x2A:
					// The addition runs before the OR, and a high bit in the third byte fills the
					// top byte with ones. So 00 00 80 gives 0x800000 | 0xFF000000 = -8388608, and
					// 01 00 00 gives 1.
					v = data[j] + (data[j + 1] << 8) + (data[j + 2] << 16) | ((data[j + 2] & 0x80) != 0 ? unchecked((int)0xFF000000) : 0);
					j += 3;
					break;
				case 0x2B:
					v = BitConverter.ToInt32(data, j);
					j += 4;
					break;
				case 0x38:
					v = Utils.FloatUtils.Float16ToFloat(BitConverter.ToUInt16(data, j));
					j += 2;
					break;
				case 0x39:
					v = BitConverter.ToSingle(data, j);
					j += 4;
					break;
				case 0x3A:
					v = BitConverter.ToDouble(data, j);
					j += 8;
					break;
				case 0x0A:
				case 0x0C:
				case 0x0D:
				case 0x0E:
				case 0x0F:
					// Pads with zero bytes to 8 so that ToUInt64 can read the value. For 0x0C,
					// five bytes are read and three zeros are appended.
					v = BitConverter.ToUInt64(data.Skip(j).Take(zigbeeType - 0x0A + 3).Concat(Enumerable.Repeat((byte)0, 8 - (zigbeeType - 0x0A + 3))).ToArray(), 0);
					j += zigbeeType - 0x0A + 3;
					break;
				case 0x1A:
				case 0x1C:
				case 0x1D:
				case 0x1E:
				case 0x1F:
					v = BitConverter.ToUInt64(data.Skip(j).Take(zigbeeType - 0x1A + 3).Concat(Enumerable.Repeat((byte)0, 8 - (zigbeeType - 0x1A + 3))).ToArray(), 0);
					j += zigbeeType - 0x1A + 3;
					break;
				case 0x24:
				case 0x25:
				case 0x26:
				case 0x27:
					v = BitConverter.ToUInt64(data.Skip(j).Take(zigbeeType - 0x22 + 3).Concat(Enumerable.Repeat((byte)0, 8 - (zigbeeType - 0x22 + 3))).ToArray(), 0);
					j += zigbeeType - 0x22 + 3;
					break;
				case 0x2C:
				case 0x2D:
				case 0x2E:
				case 0x2F:
					// The padding byte copies the sign of the field's last byte. For 0x2C, the
					// high bit of data[j+4] decides whether three bytes of 0xFF or of 0x00 are
					// appended, so FE FF FF FF FF gives -2.
					v = BitConverter.ToInt64(data.Skip(j).Take(zigbeeType - 0x2A + 3).Concat(Enumerable.Repeat((byte)((data[j + zigbeeType - 0x2A + 3 - 1] & 0x80) == 0x80 ? 0xFF : 0x00), 8 - (zigbeeType - 0x2A + 3))).ToArray(), 0);
					j += zigbeeType - 0x2A + 3;
					break;
				case 0x41:
					// A length byte of 0xFF means null, and only that one byte is consumed.
					if (data[j] == 0xFF)
					{
						v = null;
						j += 1;
					}
					else
					{
						v = data.Skip(j + 1).Take(data[j]).ToArray();
						j += 1 + data[j];
					}
					break;
				case 0x42:
					if (data[j] == 0xFF)
					{
						v = null;
						j += 1;
					}
					else
					{
						// Content made only of 0xFF bytes returns "--". A zero-length string also
						// returns "--", because All is true for an empty sequence.
						v = data.Skip(j + 1).Take(data[j]).All(x => (x == 0xFF)) ? "--" : System.Text.Encoding.UTF8.GetString(data, j + 1, data[j]);
						j += 1 + data[j];
					}
					break;
				case 0x43:
					{
						// Reads a two-byte length, where 0xFFFF means null and consumes just the
						// prefix.
						var l = BitConverter.ToUInt16(data, j);
						if (l == 0xFFFF)
						{
							v = null;
							j += 2;
						}
						else
						{
							v = data.Skip(j + 2).Take(l).ToArray();
							j += 2 + l;
						}
					}
					break;
				case 0x44:
					{
						var l = BitConverter.ToUInt16(data, j);
						if (l == 0xFFFF)
						{
							v = null;
							j += 2;
						}
						else
						{
							v = System.Text.Encoding.UTF8.GetString(data, j + 2, l);
							j += 2 + l;
						}
					}
					break;
				case 0x48:
				case 0x4C:
				case 0x50:
				case 0x51:
					{
						var l = BitConverter.ToUInt16(data, j);
						if (l == 0xFFFF)
						{
							v = null;
							j += 2;
						}
						else
						{
							v = data.Skip(j + 2).Take(l).ToArray();
							j += 2 + l;
						}
					}
					break;

				case 0xF0:
					// Reads 8 bytes and returns them as 16 uppercase hex digits, zero-padded.
					v = BitConverter.ToUInt64(data, j).ToString("X16");
					j += 8;
					break;
				case 0xF1:
					// j always advances by 16, even when fewer bytes remain and Take returns a
					// shorter array.
					v = data.Skip(j).Take(16).ToArray();
					j += 16;
					break;
				default:
					throw new InvalidOperationException($"Unrecognized Zigbee Attribute type {zigbeeType}");
			}
			return v;
		}
	}

	public class ZigbeeAttributeOperationError
	{
		public ZCLStatus Status { get; set; }
	}
	/// <summary>
	/// Pairs a type code with a boxed value. Because this is a struct, it is copied when passed,
	/// but a copy's Value still refers to the same object.
	/// </summary>
	public struct ZigbeeAttributeValue
	{
		public byte Type { get; set; }
		public object Value { get; set; }
	}

	public class ZigbeeDeviceSummary
	{
		public NodeDescriptor Node { get; set; }
		public PowerDescriptor Power { get; set; }
		public Dictionary<byte, ZigbeeEndpoint> Endpoints { get; set; }
		public Dictionary<string, object> Properties { get; set; }
		public List<BindingTableEntry> BindingTable { get; set; }
		public bool InquireCompleted { get; set; }
	}
	public class ZigbeeEndpoint
	{
		public ushort ProfileID { get; set; }
		public ushort DeviceID { get; set; }
		public byte DeviceVersionFlags { get; set; }
		public List<ushort> InClusters { get; set; }
		public List<ushort> OutClusters { get; set; }
	}

	public class ZigbeeEndpointId
	{
		public const byte GREEN_POWER = 0xF2;
	}

	/// <summary>
	/// The constructor writes the frame header, each Add call appends one attribute record, and
	/// Build returns a copy of everything written so far.
	/// </summary>
	public class ZigbeeReadAttributeResponseBuilder
	{
		private readonly List<byte> payload = new List<byte>();

		/// <summary>
		/// Example: serverToClient true, mfgCode 0 and waitResponse false give a first byte of 0x08
		/// | 0x10 = 0x18. Passing waitResponse true clears 0x10.
		/// </summary>
		public ZigbeeReadAttributeResponseBuilder(byte seqno, bool serverToClient, ushort mfgCode, bool waitResponse = false)
		{
			payload.Add((byte)(
					(serverToClient ? 0x08 : 0x00) |
					(mfgCode > 0 ? 0x04 : 0x00) |
					(waitResponse ? 0x00 : 0x10)
			));

			// The manufacturer code is written only when nonzero, which keeps it in step with the
			// 0x04 bit set above.
			if (mfgCode != 0)
			{
				payload.AddRange(BitConverter.GetBytes(mfgCode));
			}

			payload.Add(seqno);
			payload.Add(0x01);    // Global Command Read Attribute Reponse ID. This builder is intended to be used on server side
		}

		/// <summary>
		/// Each record starts with a two-byte attribute id and a status byte.
		/// </summary>
		public void Add(ushort attrId, ZCLStatus status, byte type, object value)
		{
			payload.AddRange(BitConverter.GetBytes(attrId));
			payload.Add((byte)status);
			// A nonzero status ends the record there, with no type code and no value.
			if ((byte)status == 0x00)
			{
				payload.Add(type);
				payload.AddRange(ZigbeeAttributeHelpers.GetZigbeeValueBytes(new ZigbeeAttributeValue { Type = type, Value = value }));
			}
		}

		/// <summary>
		/// Reports the current byte length, so a caller can check the size before adding more
		/// records.
		/// </summary>
		public int Count => payload.Count;

		public byte[] Build()
		{
			return payload.ToArray();
		}

	}

	/// <summary>
	/// ReportableChange is kept as an object whose meaning follows Type.
	/// </summary>
	public class ZigbeeServerAttributeReportingConfig
	{
		public byte Type { get; set; }
		public ushort MinInterval { get; set; }
		public ushort MaxInterval { get; set; }
		public object ReportableChange { get; set; }
	}

	public static class ClusterId
	{
		public const ushort BASIC = 0x0000;
		public enum BasicAttributes : ushort
		{
			ZCLVersion = 0x0000,
			ApplicationVersion = 0x0001,
			StackVersion = 0x0002,
			HWVersion = 0x0003,
			ManufacturerName = 0x0004,
			ModelIdentifier = 0x0005,
			DateCode = 0x0006,
			PowerSource = 0x0007,
		}
		public const ushort POWER_CONFIGURATION = 0x0001;
		public const ushort DEVICE_TEMPERATURE_CONFIGURATION = 0x0002;
		public const ushort IDENTIFY = 0x0003;
		public const ushort GROUPS = 0x0004;
		public const ushort SCENES = 0x0005;
		public const ushort ALARMS = 0x0009;
		public const ushort OVER_THE_AIR_BOOTLOADING = 0x0019;
		public const ushort GREEN_POWER = 0x0021;
		public const ushort IAS_ZONE = 0x0500;
		public const ushort BINARY_INPUT = 0x000F;
		public const ushort OCCCUPANCY_SENSING = 0x0406;
	}

	public enum CurrentPowerMode : byte
	{
		// 4.1 FROM SPECIFICATION
		/**
		 * where the power mode, available
		 * power sources and current power source indicate that the node will
		 * be utilizing Receiver On When Idle.
		 */
		See_ReceiverOnWhenIdle = 0,
		/**
		 * where the power mode, available
		 * power sources and current power source indicate the node will be
		 * switching its receiver on and off on a periodic basis.
		 */
		ReceiverPeriodicallyOn = 1,
		/**
		 * where the power mode, available
		 * power sources and current power source indicate the node will be
		 * switching its receiver on and off on a basis stimulated by the user.
		 */
		ReceiverOnWhenStimulated = 2
	}

	[Flags]
	public enum DescriptorCapabilities : byte
	{
		ExtActiveEndpointListCapable = 0x1,
		ExtSimpleDescrListCapable = 0x2
	}

	[Flags]
	public enum FreqBand : byte
	{
		F868 = 0x1,
		F902 = 0x4,
		F2400 = 0x08,
	}

	public enum LocalizationType : int
	{
		LocalizeResponse = 0x00,
		IdentifyQuery = 0x01,
		IdentifyQueryResponse = 0x02,
		DeviceAnnce = 0x03
	}
	/// <summary>
	/// Flags combine with bitwise OR, so FFD | MainsPower | RxOnWhenIdle is 0x0E.
	/// </summary>
	[Flags]
	public enum MACCapabilities : byte
	{
		AlternatePANCoord = 0x01,
		FFD = 0x02,
		MainsPower = 0x04,
		RxOnWhenIdle = 0x08,
		SecurityCapable = 0x40,
		AllocateAddress = 0x80
	}

	public enum PowerLevel : byte
	{
		Critical = 0x00,
		Percent_33 = 0x04,
		Percent_66 = 0x08,
		Percent_100 = 0x0c,
	}
	/// <summary>
	/// The values are flags, so Mains | DisposableBattery is 0x05.
	/// </summary>
	[Flags]
	public enum PowerSource : byte
	{
		Mains = 0x01,
		RechargableBattery = 0x02,
		DisposableBattery = 0x04
	}

	[Flags]
	public enum ServerMask : ushort
	{
		PrimaryTrustCenter = 0x0001,
		BackupTrustCenter = 0x0002,
		PrimaryBindingTableCache = 0x0004,
		BackupBindingTableCache = 0x0008,
		PrimaryDiscoveryCache = 0x0010,
		BackupDiscoveryCache = 0x0020,
		NetworkManager = 0x0040
	}
}
