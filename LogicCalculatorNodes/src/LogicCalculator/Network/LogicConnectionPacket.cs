/*
 * Holds one protocol data unit as a byte array, plus an optional command delegate that execute
 * runs on the content. The header is little-endian: bytes 0-1 hold the total length, 4-7 the
 * sequence number, 8 the major and 9 the minor function code, 10-11 the data length, and the
 * payload starts at EDP_data_Index. The data_len constructor builds an empty frame with both
 * lengths filled in, the other constructors wrap existing bytes, and the properties read and write
 * header fields in place.
 */
using System.Text;

namespace LogicCalculator.Network
{
    class LogicConnectionPacket
    {
        //Costanti relative al PDU
        public const int EDP_data_Index = 12;

        //Actions
        public GenericActionDel cmd;
        /// <summary>
        /// Raw frame bytes; the header properties index into them directly, so they need at least
        /// 12 bytes.
        /// </summary>
        public byte[] content;
        public bool res;

        /// <summary>
        /// Codes are grouped by major code, and a CMD_MIN_xx value only has meaning under the
        /// CMD_MAJ code with the same number, so minor values repeat across groups.
        /// </summary>
        public const byte CMD_MAJ_CONN_MANAGEMENT = 0x01;
        public const byte CMD_MIN_01_CONNECT = 0x01;
        public const byte CMD_MIN_01_DISCONNECT = 0x02;
        public const byte CMD_MIN_01_JOIN = 0x03;
        public const byte CMD_MIN_01_PING = 0x04;
        public const byte CMD_MIN_01_PING_ACK = 0x05;

        public const byte CMD_MAJ_PIPE_MANAGEMENT = 0x02;
        public const byte CMD_MIN_02_PIPE_CREATE = 0x01;
        public const byte CMD_MIN_02_PIPE_CLOSE = 0x02;
        public const byte CMD_MIN_02_PIPE_DATA = 0x03;
        public const byte CMD_MIN_02_PIPE_CREATE_RES = 0x04;

        public const byte CMD_MAJ_SERVERS_MANAGEMENT = 0x03;
        public const byte CMD_MIN_03_SEND_REQUEST = 0x01;
        public const byte CMD_MIN_03_REQUEST_RES = 0x02;

        public const byte CMD_MAJ_RT_MANAGEMENT = 0x04;
        public const byte CMD_MIN_04_REQUEST_FROM_CLOUD = 0x01;
        public const byte CMD_MIN_04_UPDATE_FROM_SERVER = 0x02;
        public const byte CMD_MIN_04_UPDATE_ALL_FROM_SERVER = 0x03;
        public const byte CMD_MIN_04_SET_FROM_CLOUD = 0x04;


        public const byte CMD_MIN_04_NO_MORE_USERS = 0x10;

        public byte expected_resp_maj;
        public byte expected_resp_min;

        /// <summary>
        /// Esegui il comando cui questo pacchetto fa riferimento
        /// </summary>
        public bool execute()
        {
            // Passes the raw content to cmd and keeps the result in res; only the delegate
            // constructor sets cmd.
            res = cmd(content);
            return res;
        }

        /// <summary>
        /// Riproponi il comando
        /// </summary>
        public bool need_retry = true;

        public string GetDataAsString(int start_index)
        {
            // Decodes from start_index to the end as ASCII; for a frame from the data_len
            // constructor, EDP_data_Index skips the header.
            return Encoding.ASCII.GetString(content, start_index, content.Length - start_index);
        }

        public LogicConnectionPacket(GenericActionDel _cmd, object _content)
        {
            this.cmd = _cmd;
            // The content object is cast to a byte array, so any other type throws here.
            this.content = (byte[])_content;
        }

        //crea comando di inizializzazione EDP
        public LogicConnectionPacket(byte[] data)
        {
            this.content = data;
        }

        //crea comando di trasmissione dei dati per EDP
        public LogicConnectionPacket(int data_len)
        {
            //LEN
            int len = EDP_data_Index;
            // Example: data_len 300 gives len 312, stored as 0x38, 0x01 in bytes 0-1, while 300 is
            // stored as 0x2C, 0x01 in bytes 10-11.
            len += data_len;
            this.content = new byte[len];
            this.content[0] = (byte)(len & 0xFF);
            this.content[1] = (byte)((len >> 8) & 0xFF);
            //Digipass 2 dialect ID
            this.content[2] = 0x45;
            this.content[3] = 0x02;
            //LEN OF EDP Data
            this.content[10] = (byte)(data_len & 0xFF);
            this.content[11] = (byte)(data_len >> 8 & 0xFF);
        }

        /// <summary>
        /// EDP_HEADER_Sequence_No del PDU
        /// </summary>
        public uint sequence_num
        {
            get
            {
                // Bytes 4-7 are combined lowest first, so 01 00 00 00 gives 1 and 00 01 00 00
                // gives 256.
                return (uint)content[4] + ((uint)content[5] << 8) + ((uint)content[6] << 16) + ((uint)content[7] << 24);
            }
            set
            {
                content[4] = (byte)(value & 0xFF);
                content[5] = (byte)((value >> 8) & 0xFF);
                content[6] = (byte)((value >> 16) & 0xFF);
                content[7] = (byte)((value >> 24) & 0xFF);
            }
        }

        /// <summary>
        /// EDP_HEADER_Maj del PDU
        /// </summary>
        public byte maj_funct_code
        {
            get
            {
                return content[8];
            }
            set
            {
                content[8] = value;
            }
        }

        /// <summary>
        /// EDP_HEADER_Min del PDU
        /// </summary>
        public byte min_funct_code
        {
            get
            {
                return content[9];
            }
            set
            {
                content[9] = value;
            }
        }

        /// <summary>
        /// EDP_DATA_Data_Length del PDU
        /// </summary>
        public ushort data_length
        {
            get
            {
                // Example: content[10] = 0x2C and content[11] = 0x01 give 300.
                return (ushort)(content[10] + (content[11] << 8));
            }
            set
            {
                content[10] = (byte)(value & 0xFF);
                content[11] = (byte)(value >> 8 & 0xFF);
            }
        }

        /// <summary>
        /// Reads a little-endian 16-bit value at pos, the same layout data_length uses.
        /// </summary>
        static ushort edp_net2hs(byte[] p, int pos)
        {
            return (ushort)((p[pos + 1] << 8) + p[pos]);
        }
    }
}
