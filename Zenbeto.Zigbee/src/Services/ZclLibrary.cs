/*
 * Builds request payloads and parses response payloads for sink, proxy and translation tables,
 * binding tables, neighbor LQI lists, simple descriptors, and attribute read, write and
 * reporting-configuration responses. Each builder returns a new byte array. Each parser takes a
 * payload and a result object owned by the caller, reads fields at a running offset, and returns
 * early when the status is nonzero or HasBytes finds too few bytes, so the result may be only
 * partly filled. The translation table requests turn the hex device id into bytes through
 * ToGpdAddressBytes. The class keeps no state between calls.
 */
using GW_Common.Attributes;
using Zenbeto.Zigbee.Models;
using Zenbeto.Zigbee.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace Zenbeto.Zigbee.Services
{



    [GWDriverAutoWire]
    public class ZclLibrary
    {
        #region Public methods

        /// <summary>
        /// Returns a fixed six-byte frame whose first byte has only bit 0 set; the other five bytes
        /// are all 0xFF. Each call returns a new array, so callers may change it freely.
        /// </summary>
        public byte[] SinkCommissioningModeRequest()
        {
            return new byte[]
            {
                0b00000001,     // Action + Commissioning window        
                0xFF, 0xFF,     // Commissioning window
                0xFF, 0xFF,     // Commissioning options mask + Commissioning options
                0xFF            // GPD ID
            };
        }

        /// <summary>
        /// Same layout as the enter request, except that the first byte is zero, which clears bit
        /// 0.
        /// </summary>
        public byte[] ExitSinkCommissioningModeRequest()
        {
            return new byte[]
            {
                0b00000000,     // Action + Commissioning window
                0xFF, 0xFF,     // Commissioning window
                0xFF, 0xFF,     // Commissioning options mask + Commissioning options
                0xFF            // GPD ID
            };
        }

        /// <summary>
        /// Two-byte request: a fixed 0x08 byte followed by the caller's start index, which picks
        /// the table entry where the read begins.
        /// </summary>
        public byte[] SinkTableRequestRequest(byte startIndex)
        {
            return new byte[]
            {
                0x08,
                startIndex
            };
        }

        /// <summary>
        /// Byte for byte the same layout as the sink table request.
        /// </summary>
        public byte[] ProxyTableRequestRequest(byte startIndex)
        {
            return new byte[]
            {
                0x08,
                startIndex
            };
        }

        /// <summary>
        /// One-byte request holding only the start index; unlike the sink and proxy table requests,
        /// it has no leading 0x08 byte.
        /// </summary>
        public byte[] TranslationTableRequestRequest(byte startIndex)
        {
            return new byte[]
            {
                startIndex
            };
        }

        /// <summary>
        /// Builds an add-or-update frame: an action byte, an option byte and the 4-byte device id,
        /// then one record for each Info item. Every record repeats the request's command id,
        /// endpoint, profile and cluster; only the ZCL command, its payload and the additional
        /// block change from item to item.
        /// </summary>
        public byte[] TranslationTableUpsertRequest(TranslationTableUpsertRequestParams request)
        {
            // BigInteger.ToByteArray is little-endian. For "01020304" it yields 04 03 02 01, and
            // indexes 3..0 then emit 01 02 03 04. The bytes are padded with the sign byte to at
            // least 4 bytes before the indexing below.
            var address = ToGpdAddressBytes(request.GpdDevice);

            byte action = 0x00;
            // The Info count goes into bits 5–7 of the action byte, so 2 items give 2 << 5 = 0x40.
            // The byte cast keeps only the low 8 bits, so only counts 0–7 are encoded; 8 << 5 =
            // 256 would become 0.
            action |= (byte)(request.Info.Count << 5);
            action |= 0x00;

            // Only the low four bytes of the number are used. For "0102030405" the array starts 05
            // 04 03 02 01, so indexes 3..0 emit 02 03 04 05 and the leading 01 is dropped.
            IEnumerable<byte> bytes = new byte[] {
                action,
                0x01,           // Option: GPD Identifier = IEEE Address
                address[3], address[2], address[1], address[0],
            };

            foreach (var item in request.Info)
            {
                // Each record begins with 0xFF, the same byte the delete request puts before the
                // command id.
                bytes = bytes.Append((byte)0xFF);
                bytes = bytes.Append(request.GpdCommandId);
                bytes = bytes.Append(request.ZclEndPoint);
                // Profile and cluster are written low byte first, so profile 0x0104 becomes 04 01.
                bytes = bytes.Append((byte)((request.ZclProfile) & 0xFF));
                bytes = bytes.Append((byte)((request.ZclProfile >> 8) & 0xFF));
                bytes = bytes.Append((byte)((request.ZclCluster) & 0xFF));
                bytes = bytes.Append((byte)((request.ZclCluster >> 8) & 0xFF));
                bytes = bytes.Append(item.ZclCommand);
                // A one-byte length comes before the payload bytes; an empty payload writes just
                // the 0.
                bytes = bytes.Append((byte)item.ZclCommandPayload.Length);
                if (item.ZclCommandPayload.Length > 0)
                {
                    bytes = bytes.Concat(item.ZclCommandPayload);
                }
                // The additional block always gets a length byte, so an empty block still writes a
                // 0.
                bytes = bytes.Append((byte)item.AdditionalBlockInfo.Length);
                bytes = bytes.Concat(item.AdditionalBlockInfo);
            }

            // bytes is a lazy chain of Append and Concat calls; ToArray runs it once here.
            return bytes.ToArray();
        }

        /// <summary>
        /// Builds a one-record delete frame. It holds a fixed 0x30 first byte, the option byte, the
        /// low four bytes of the device id (high byte first), then 0xFF, the command id, the
        /// endpoint, and the profile and cluster low byte first. It has no ZCL command or payload.
        /// </summary>
        public byte[] TranslationTableDeleteRequest(TranslationTableDeleteRequestParams request)
        {
            // Padded to at least 4 bytes, the same as in the upsert request.
            var address = ToGpdAddressBytes(request.GpdDevice);

            var result = new byte[] {
                0x30,
                0x01,           // Option: GPD Identifier = IEEE Address
                address[3], address[2], address[1], address[0],
                0xFF,
                request.GpdCommandId,
                request.ZclEndPoint,
                (byte)((request.ZclProfile) & 0xFF),
                (byte)((request.ZclProfile >> 8) & 0xFF),
                (byte)((request.ZclCluster) & 0xFF),
                (byte)((request.ZclCluster >> 8) & 0xFF)
            };

            return result.ToArray();
        }

        /// <summary>
        /// Fills result in place from a translation table response. On a zero status it reads a
        /// 4-byte header (options, total entries, start index, entry count) and then EntriesCount
        /// entries. It stops at the first entry that lacks bytes, so result may hold only some of
        /// the entries.
        /// </summary>
        public void TranslationTableResponseParser(byte[] payload, TranslationTableResponse result)
        {
            int offset = 0;
            if (!HasBytes(payload, offset, 1))
            {
                return;
            }
            result.Status = (TranslationTableResponseStatus)payload[offset];

            offset += 1;

            // Any status above zero ends parsing before the header, leaving only Status set.
            if (result.Status > 0)
            {
                return;
            }

            if (!HasBytes(payload, offset, 4))
            {
                return;
            }

            result.Options = payload[offset];

            offset += 1;

            result.TotalEntries = payload[offset];

            offset += 1;

            result.StartIndex = payload[offset];

            offset += 1;

            result.EntriesCount = payload[offset];

            offset += 1;

            for (int i = 0; i < result.EntriesCount; i++)
            {
                // 12 bytes cover the fixed part of an entry: 4 for the id, 1 command, 1 endpoint,
                // 2 profile, 2 cluster, 1 ZCL command and 1 length. The variable payload is not
                // checked; when the data ends early, Skip and Take just return fewer bytes.
                if (!HasBytes(payload, offset, 12))
                {
                    return;
                }

                TranslationTableEntry item = new TranslationTableEntry();

                // The id arrives low byte first and is reversed, so wire bytes 78 56 34 12 are
                // turned into hex in the order 12 34 56 78.
                item.GPDId = payload
                    .Skip(offset)
                    .Take(4)
                    .Reverse()
                    .ToArray()
                    .ToHex(" ");

                offset += 4;

                item.GPDCommandId = payload[offset];

                offset += 1;

                item.Endpoint = payload[offset];

                offset += 1;

                // BitConverter uses the host's byte order; on little-endian hosts this matches the
                // low-byte-first order the request builders write.
                item.ProfileId = BitConverter.ToUInt16(payload, offset);

                offset += 2;

                item.ClusterId = BitConverter.ToUInt16(payload, offset);

                offset += 2;

                item.ZigbeeCommandId = payload[offset];

                offset += 1;

                item.ZigbeeCommandPayloadLength = payload[offset];

                offset += 1;

                // With a length of 0, nothing is read and ZigbeeCommandPayload keeps its default.
                if (item.ZigbeeCommandPayloadLength > 0)
                {
                    item.ZigbeeCommandPayload = payload
                        .Skip(offset)
                        .Take(item.ZigbeeCommandPayloadLength)
                        .ToArray()
                        .ToHex(" ");

                    offset += item.ZigbeeCommandPayloadLength;
                }

                // Whether an entry ends with a length-prefixed block is decided once for the whole
                // response by result.AdditionalInformationalBlockPresent, not per entry.
                if (result.AdditionalInformationalBlockPresent)
                {
                    if (!HasBytes(payload, offset, 1))
                    {
                        return;
                    }

                    item.AdditionalInformationalBlockLength = payload[offset];

                    offset += 1;

                    if (item.AdditionalInformationalBlockLength > 0)
                    {
                        item.OptionRecord = payload
                            .Skip(offset)
                            .Take(item.AdditionalInformationalBlockLength)
                            .ToArray()
                            .ToHex(" ");

                        offset += item.AdditionalInformationalBlockLength;
                    }
                }

                result.Entries.Add(item);

            }
        }

        /// <summary>
        /// Parses a sink table response: the status, then on success a 3-byte header (total
        /// entries, start index, entry count), then entries whose layout depends on each entry's
        /// own 16-bit Options bits. Only the options, id, endpoint, device id, radius and security
        /// options bytes are length-checked. The counter and key are read with Skip and Take, which
        /// return fewer bytes if the data runs out.
        /// </summary>
        public void SinkTableResponseParser(byte[] payload, SinkTableResponse result)
        {
            int offset = 0;
            if (!HasBytes(payload, offset, 1))
            {
                return;
            }
            result.Status = payload[offset];

            offset += 1;

            if (result.Status > 0)
            {
                return;
            }

            if (!HasBytes(payload, offset, 3))
            {
                return;
            }

            result.TotalEntries = payload[offset];

            offset += 1;

            result.StartIndex = payload[offset];

            offset += 1;

            result.EntriesCount = payload[offset];

            offset += 1;

            // += appends, so a result object reused across pages builds up the raw hex of every
            // page after its header.
            result.EntriesData += payload.Skip(offset).ToArray().ToHex(" ");

            for (int i = 0; i < result.EntriesCount; i++)
            {
                SinkTableEntry item = new SinkTableEntry();

                if (!HasBytes(payload, offset, 2))
                {
                    return;
                }

                item.Options = BitConverter.ToUInt16(payload, offset);
                offset += 2;

                // Application id 0 means a 4-byte id with no endpoint. Any other value reads an
                // 8-byte id followed by a 1-byte endpoint.
                if (item.ApplicationID == 0)
                {
                    item.GPDId = payload.Skip(offset).Take(4).Reverse().ToArray().ToHex(" ");
                    offset += 4;
                }
                else
                {
                    item.GPDId = payload.Skip(offset).Take(8).Reverse().ToArray().ToHex(" ");
                    offset += 8;
                    if (!HasBytes(payload, offset, 1))
                    {
                        return;
                    }
                    item.Endpoint = payload[offset];
                    offset += 1;
                }

                if (!HasBytes(payload, offset, 1))
                {
                    return;
                }

                item.DeviceID = payload[offset];
                offset += 1;

                if (item.CommunicationMode)
                {
                    throw new NotImplementedException();
                }

                if (item.AssignedAlias)
                {
                    throw new NotImplementedException();
                }

                if (!HasBytes(payload, offset, 1))
                {
                    return;
                }

                item.GroupcastRadius = payload[offset];
                offset += 1;

                if (item.SecurityUse)
                {
                    if (!HasBytes(payload, offset, 1))
                    {
                        return;
                    }
                    item.SecurityOptions = payload[offset];
                }

                // offset moves past the security options byte whether or not it was read, so every
                // entry keeps that byte.
                offset += 1;

                if (item.SecurityUse || item.SequenceNumberCapabilities)
                {
                    item.GPDSecurityFrameCounter = payload
                        .Skip(offset)
                        .Take(4)
                        .ToArray()
                        .ToHex(" ");
                }

                // The 4 frame-counter bytes and the 16 key bytes below are always skipped, but
                // kept only when the matching flag is set. With only SequenceNumberCapabilities
                // set, the counter is kept and the key is not. Unlike the id, these bytes are not
                // reversed. An entry with application id 0 therefore spans 2+4+1+1+1+4+16 = 29
                // bytes.
                offset += 4;

                if (item.SecurityUse)
                {
                    item.GPDKey = payload
                        .Skip(offset)
                        .Take(16)
                        .ToArray()
                        .ToHex(" ");
                }

                offset += 16;

                result.Entries.Add(item);
            }
        }

        /// <summary>
        /// Uses the same header handling as SinkTableResponseParser, but a proxy entry has no
        /// device id and no security options byte, and its groupcast radius comes after the frame
        /// counter and key rather than before them.
        /// </summary>
        public void ProxyTableResponseParser(byte[] payload, ProxyTableResponse result)
        {
            int offset = 0;
            if (!HasBytes(payload, offset, 1))
            {
                return;
            }
            result.Status = payload[offset];

            offset += 1;

            if (result.Status > 0)
            {
                return;
            }

            if (!HasBytes(payload, offset, 3))
            {
                return;
            }

            result.TotalEntries = payload[offset];

            offset += 1;

            result.StartIndex = payload[offset];

            offset += 1;

            result.EntriesCount = payload[offset];

            offset += 1;

            result.EntriesData += payload.Skip(offset).ToArray().ToHex(" ");

            for (int i = 0; i < result.EntriesCount; i++)
            {
                ProxyTableEntry item = new ProxyTableEntry();

                if (!HasBytes(payload, offset, 2))
                {
                    return;
                }

                item.Options = BitConverter.ToUInt16(payload, offset);
                offset += 2;

                if (item.ApplicationID == 0)
                {
                    item.GPDId = payload.Skip(offset).Take(4).Reverse().ToArray().ToHex(" ");
                    offset += 4;
                }
                else
                {
                    item.GPDId = payload.Skip(offset).Take(8).Reverse().ToArray().ToHex(" ");
                    offset += 8;
                    if (!HasBytes(payload, offset, 1))
                    {
                        return;
                    }
                    item.Endpoint = payload[offset];
                    offset += 1;
                }

                if (item.AssignedAlias)
                {
                    throw new NotImplementedException();
                }

                if (item.LightweightUnicastGPS)
                {
                    throw new NotImplementedException();
                }

                if (item.CommissionedGroup)
                {
                    throw new NotImplementedException();
                }

                if (item.SecurityUse || item.SequenceNumberCapabilities)
                {
                    item.GPDSecurityFrameCounter = payload
                        .Skip(offset)
                        .Take(4)
                        .ToArray()
                        .ToHex(" ");
                }

                offset += 4;

                if (item.SecurityUse)
                {
                    item.GPDKey = payload
                        .Skip(offset)
                        .Take(16)
                        .ToArray()
                        .ToHex(" ");
                }

                // As in the sink parser, the counter and key bytes are always skipped whatever the
                // flags, so an entry with application id 0 spans 2+4+4+16+1 = 27 bytes.
                offset += 16;

                if (!HasBytes(payload, offset, 1))
                {
                    return;
                }

                item.GroupcastRadius = payload[offset];

                offset += 1;

                result.Entries.Add(item);
            }
        }

        /// <summary>
        /// Skips the payload's first byte, then reads the status and, on success, the neighbor
        /// table total, the start index and the list count. After that it reads one 22-byte record
        /// per listed neighbor: 8 extended PAN id, 8 extended address, 2 network address, 2
        /// bit-field bytes, 1 depth and 1 LQI.
        /// </summary>
        public void ReadRemoteLqiParser(byte[] payload, ReadRemoteLqiResponse result)
        {
            int offset = 1;
            if (!HasBytes(payload, offset, 1))
            {
                return;
            }
            result.Status = payload[offset];
            offset += 1;
            if (result.Status > 0)
            {
                return;
            }

            if (!HasBytes(payload, offset, 3))
            {
                return;
            }

            result.NeighborTableEntries = payload[offset];
            offset += 1;

            result.StartIndex = payload[offset];
            offset += 1;

            result.NeighborTableListCount = payload[offset];
            offset += 1;

            for (int i = 0; i < result.NeighborTableListCount; i++)
            {
                if (!HasBytes(payload, offset, 22))
                {
                    return;
                }

                ReadRemoteLqiEntry item = new ReadRemoteLqiEntry();

                item.ExtendedPanId = payload
                                .Skip(offset)
                                .Take(8)
                                .Reverse()
                                .ToArray()
                                .ToHex(" ");
                offset += 8;

                // The extended address becomes one run of uppercase hex pairs with no separators,
                // while the other fields here go through ToHex.
                item.ExtendedAddress = string.Join("",
                                payload
                                .Skip(offset)
                                .Take(8)
                                .Reverse()
                                .Select(b => b.ToString("X2")));
                offset += 8;

                item.NetworkAddress = payload
                                .Skip(offset)
                                .Take(2)
                                .Reverse()
                                .ToArray()
                                .ToHex(" ");
                offset += 2;

                byte value = payload[offset];
                offset += 1;
                // Bits 0–1 hold the device type, bits 2–3 RxOnWhenIdle and bits 4–6 the
                // relationship. For example, 0x25 = 0010 0101 gives 1, 1 and 2.
                item.DeviceType = value & 0b11;
                item.RxOnWhenIdle = (value >> 2) & 0b11;
                item.Relationship = (value >> 4) & 0b111;

                value = payload[offset];
                offset += 1;
                // Only bits 0–1 of the second byte are kept; the other bits are ignored.
                item.PermitJoining = value & 0b11;

                item.Depth = payload[offset];
                offset += 1;

                item.Lqi = payload[offset];
                offset += 1;

                result.NeighborTableList.Add(item);
            }
        }

        /// <summary>
        /// Skips the first byte, reads the status, and on success needs 10 bytes: 2 address, 1
        /// length, 1 endpoint, 2 profile, 2 device id, 1 version and 1 input count. Each cluster
        /// list becomes one hex string of count×2 bytes reversed as a whole. So wire bytes 06 00 08
        /// 00 come out as 00 08 00 06: the clusters appear in reverse order, each high byte first.
        /// </summary>
        public void SimpleDescResponseParser(byte[] payload, SimpleDescResponse result)
        {
            int offset = 1;

            if (!HasBytes(payload, offset, 1))
            {
                return;
            }
            result.Status = payload[offset];
            offset += 1;
            if (result.Status > 0)
            {
                return;
            }

            if (!HasBytes(payload, offset, 10))
            {
                return;
            }

            result.NWKAddrOfInterest = payload
                                .Skip(offset)
                                .Take(2)
                                .Reverse()
                                .ToArray()
                                .ToHex(" ");
            offset += 2;

            // Length is stored, but parsing is bounded by the payload and the cluster counts, not
            // by this value.
            result.Length = payload[offset];
            offset += 1;

            result.SimpleDescriptor = new SimpleDescriptor();

            result.SimpleDescriptor.Endpoint = payload[offset];
            offset += 1;

            result.SimpleDescriptor.ApplicationProfileIdentifier = BitConverter.ToUInt16(payload, offset);
            offset += 2;

            result.SimpleDescriptor.ApplicationDeviceIdentifier = BitConverter.ToUInt16(payload, offset);
            offset += 2;

            result.SimpleDescriptor.ApplicationDeviceVersion = payload[offset];
            offset += 1;

            result.SimpleDescriptor.ApplicationInputClusterCount = payload[offset];
            offset += 1;
            if (result.SimpleDescriptor.ApplicationInputClusterCount > 0)
            {
                result.SimpleDescriptor.ApplicationInputClusterList = payload
                                .Skip(offset)
                                .Take(result.SimpleDescriptor.ApplicationInputClusterCount * 2)
                                .Reverse()
                                .ToArray()
                                .ToHex(" ");
                offset += result.SimpleDescriptor.ApplicationInputClusterCount * 2;
            }

            // The input list is not length-checked, but the output count is; if it is missing, the
            // output fields stay unset.
            if (!HasBytes(payload, offset, 1))
            {
                return;
            }

            result.SimpleDescriptor.ApplicationOutputClusterCount = payload[offset];
            offset += 1;

            if (result.SimpleDescriptor.ApplicationOutputClusterCount > 0)
            {
                result.SimpleDescriptor.ApplicationOutputClusterList = payload
                                .Skip(offset)
                                .Take(result.SimpleDescriptor.ApplicationOutputClusterCount * 2)
                                .Reverse()
                                .ToArray()
                                .ToHex(" ");
                offset += result.SimpleDescriptor.ApplicationOutputClusterCount * 2;
            }
        }

        /// <summary>
        /// Both of these requests are just the start index byte, the table entry where the remote
        /// read begins.
        /// </summary>
        public byte[] ReadBindingTableRequest(byte startIndex)
        {
            return new byte[] { startIndex };
        }

        public byte[] ReadRemoteLqiRequest(byte startIndex)
        {
            return new byte[] { startIndex };
        }

        /// <summary>
        /// Skips the first byte, reads the status, and ends when the payload stops right after it.
        /// Each entry has a 12-byte fixed part: an 8-byte source IEEE address, the endpoint, a
        /// 2-byte cluster and the address mode. Mode 0x01 adds a 2-byte group address and yields a
        /// group entry. Any other mode adds an 8-byte IEEE address and an endpoint and yields a
        /// device entry.
        /// </summary>
        public void ReadBindingTableResponseParser(byte[] payload, ReadBindingTableResponse result)
        {
            int offset = 1;

            if (!HasBytes(payload, offset, 1))
            {
                return;
            }
            result.Status = payload[offset];
            offset += 1;
            if (result.Status > 0)
            {
                return;
            }

            if (payload.Length == 2)
            {
                return;
            }

            if (!HasBytes(payload, offset, 3))
            {
                return;
            }

            result.BindingTableEntries = payload[offset];
            offset += 1;

            result.StartIndex = payload[offset];
            offset += 1;

            result.BindingTableListCount = payload[offset];
            offset += 1;

            for (int i = 0; i < result.BindingTableListCount; i++)
            {
                if (!HasBytes(payload, offset, 12))
                {
                    return;
                }

                // The IEEE bytes are kept in wire order, not reversed as the hex fields of the
                // other parsers are.
                var srcIeee = payload
                                .Skip(offset)
                                .Take(8)
                                .ToArray();
                offset += 8;

                var srcEndpoint = payload[offset];
                offset += 1;

                var clusterId = BitConverter.ToUInt16(payload, offset);
                offset += 2;

                var dstAddrMode = payload[offset];
                offset += 1;

                if (dstAddrMode == 0x01)
                {
                    if (!HasBytes(payload, offset, 2))
                    {
                        return;
                    }

                    ushort dstGroupAddress = BitConverter.ToUInt16(payload, offset);
                    offset += 2;

                    result.BindingTableList.Add(
                        new BindingTableGroupAddressEntry()
                        {
                            SrcIEEE = srcIeee,
                            SrcEndpoint = srcEndpoint,
                            DstGroupAddress = dstGroupAddress,
                            ClusterId = clusterId,
                        });
                }
                else
                {
                    if (!HasBytes(payload, offset, 9))
                    {
                        return;
                    }

                    var dstIeee = payload
                                    .Skip(offset)
                                    .Take(8)
                                    .ToArray();
                    offset += 8;

                    var dstEndpoint = payload[offset];
                    offset += 1;

                    result.BindingTableList.Add(
                        new BindingTableDeviceAddressEntry()
                        {
                            SrcIEEE = srcIeee,
                            SrcEndpoint = srcEndpoint,
                            DstIEEE = dstIeee,
                            DstEndpoint = dstEndpoint,
                            ClusterId = clusterId,
                        });
                }
            }
        }

        /// <summary>
        /// Reads records of a low-byte-first attribute id and a status byte. On success a data type
        /// byte and an encoded value follow. A failed record is 3 bytes, so 05 00 01 stores
        /// attribute 0x0005 as an error with status 1. A later record with the same id overwrites
        /// the earlier one.
        /// </summary>
        public void ReadAttributesResponseParser(byte[] payload, Dictionary<ushort, object> result)
        {
            int offset = 0;

            while (offset + 2 < payload.Length)
            {
                var attributeId = (ushort)((payload[offset]) | (payload[offset + 1] << 8));

                var error = payload[offset + 2];
                if (error == 0x00)
                {
                    // A success record with no type byte ends parsing and leaves that attribute
                    // out of result.
                    if (offset + 3 >= payload.Length)
                    {
                        break;
                    }
                    var dataTypeId = payload[offset + 3];
                    offset += 4;
                    // offset is passed by ref, and the loop relies on FromZigbeeValueBytes leaving
                    // it at the start of the next record.
                    var v = Models.ZigbeeAttributeHelpers.FromZigbeeValueBytes(dataTypeId, payload, ref offset);

                    result[attributeId] = v;
                }
                else
                {
                    result[attributeId] = new ZigbeeAttributeOperationError()
                    {
                        Status = (ZCLStatus)payload[offset + 2],
                    };
                    offset += 3;
                }
            }
        }

        /// <summary>
        /// Marks every requested attribute true, then applies 3-byte records of a status and a
        /// low-byte-first attribute id, setting false for any nonzero status. For example, 01 10 00
        /// sets attribute 0x0010 false. A payload shorter than 3 bytes leaves everything true, and
        /// response ids that were not requested are added.
        /// </summary>
        public Dictionary<ushort, bool> WriteAttributesResponseParser(byte[] payload, IDictionary<ushort, ZigbeeAttributeValue> attributeValues)
        {
            int offset = 0;

            var result = attributeValues.Keys.ToDictionary(x => x, x => true);

            while (offset + 2 < payload.Length)
            {
                var status = payload[offset];
                var attributeId = (ushort)((payload[offset + 1]) | (payload[offset + 2] << 8));

                result[attributeId] = status == 0x00;
                offset += 3;
            }

            return result;
        }

        /// <summary>
        /// Sets every requested attribute to SUCCESS, then reads 4-byte records: the status at +0,
        /// a skipped byte at +1, and the attribute id low byte first at +2..+3. For example, 8C 00
        /// 20 00 sets attribute 0x0020 to status 0x8C cast to ZCLStatus. One to three trailing
        /// bytes are ignored.
        /// </summary>
        public Dictionary<ushort, ZCLStatus> ConfigureServerReportingResponseParser(byte[] payload, IDictionary<ushort, ZigbeeServerAttributeReportingConfig> attributeValues)
        {
            int offset = 0;

            var result = attributeValues.Keys.ToDictionary(x => x, x => ZCLStatus.SUCCESS);

            while (offset + 2 < payload.Length)
            {
                if (offset + 3 >= payload.Length)
                {
                    break;
                }
                var status = payload[offset];
                var attributeId = (ushort)((payload[offset + 2]) | (payload[offset + 3] << 8));

                result[attributeId] = (ZCLStatus)status;
                offset += 4;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// True when at least count bytes remain from offset. A 5-byte payload at offset 3 has 2
        /// left, so a count of 2 passes and 3 fails. A null payload throws when Length is read.
        /// </summary>
        private static bool HasBytes(byte[] payload, int offset, int count)
        {
            return offset >= 0 && payload.Length - offset >= count;
        }

        /// <summary>
        /// Parses the id as hex into a BigInteger and returns its low-byte-first bytes plus four
        /// pad bytes, so indexes 0–3 always exist. HexNumber parsing reads a leading digit of 8 or
        /// above as negative, which is why the pad copies the sign: "FF" is −1, giving FF FF FF FF
        /// after padding, and "80000000" gives 00 00 00 80. A string that is not hex makes Parse
        /// throw a FormatException.
        /// </summary>
        private static byte[] ToGpdAddressBytes(string gpdDevice)
        {
            var value = BigInteger.Parse(gpdDevice, System.Globalization.NumberStyles.HexNumber);
            var pad = value.Sign < 0 ? (byte)0xFF : (byte)0x00;
            return value.ToByteArray().Concat(Enumerable.Repeat(pad, 4)).ToArray();
        }
    }
}
