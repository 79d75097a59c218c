/*
 * Builds the password-entry frame, whose payload is the password's UTF-8 bytes in a fixed 32-byte
 * field. get_payload checks and encodes the password. The overridden build_frameWStuffing repeats
 * the base layout, checksum and SLIP escaping, but pads or cuts the payload to exactly 32 bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using CyvoDex.Constants;

namespace CyvoDex.Frames.PasswordEntryFrame
{
    public class FramePasswordEnterRequest : FrameBase
    {
        string password;
        /// <summary>
        /// MAX_SIZE limits the character count checked in get_payload; the padded field width in
        /// build_frameWStuffing is the literal 32 and does not follow it.
        /// </summary>
        public int MAX_SIZE = 32;
        public int PAYLOAD_LEN = 32;

        public FramePasswordEnterRequest(string password = null) : base(Command.GW_PASSWORD_ENTER_REQ)
        {

            this.password = password;
        }

        public override byte[] get_payload()
        {

            // These checks run when GetRequets asks for the payload, not in the constructor, so a
            // null or overlong password fails only at frame building.
            if (this.password == null) throw new Exception("password is none");

            // Length counts UTF-16 characters, so a password of 32 non-ASCII characters passes
            // here yet encodes to more than 32 bytes.
            if (this.password.Length > this.MAX_SIZE) throw new Exception("password is too long");

            return Encoding.UTF8.GetBytes(this.password);
        }

        public override byte[] build_frameWStuffing(Command command, byte[] payload)
        {
            // Only the length of this zeroed array is used, which fixes length at 35 and the
            // unescaped buffer at 37 bytes.
            byte[] new_payload = new byte[32]; // no variable payload length

            var length = 2 + new_payload.Length + 1;

            var out_buf = new byte[length + 2];

            out_buf[0] = 0;
            out_buf[1] = (byte)(length);

            out_buf[2] = (byte)(((ushort)command & 0xff00) >> 8);
            out_buf[3] = (byte)((ushort)command & 0x00ff);

            // Bytes past the first 32 are dropped and shorter input is zero-padded, so "abc" gives
            // 61 62 63 followed by 29 zero bytes.
            for (int i = 4; i < new_payload.Length + 4; i++)
            {
                if (i - 4 < payload.Length) {
                    out_buf[i] = payload[i - 4];
                }
                else
                {
                    out_buf[i] = 0x00;
                }
                    
                               
            }

            // From here on the steps match FrameBase.build_frameWStuffing: the XOR checksum, the
            // escaping of END and ESC bytes, then END markers at both ends.
            out_buf[out_buf.Length - 1] = 0;
            for (int i = 0; i < out_buf.Length - 1; i++)
            {
                out_buf[out_buf.Length - 1] ^= out_buf[i];
            }

            // stuffing - escaping the END and ESC chars
            int offset = 0;
            byte[] out_buf_woutESC = new byte[out_buf.Length * 2];
            for (int i = 1; i < out_buf.Length; i++)
            {
                // if the actual element char is equal to END
                if (out_buf[i] == SlipEND)
                {
                    // adding 2 elements to out_buf[i+count]
                    out_buf_woutESC[i + offset] = SlipESC;
                    offset++;
                    out_buf_woutESC[i + offset] = SlipESC_END;
                }
                // if the actual element char is equal to ESC
                else if (out_buf[i] == SlipESC)
                {
                    // adding 2 elements to out_buf[i+count]
                    out_buf_woutESC[i + offset] = SlipESC;
                    offset++;
                    out_buf_woutESC[i + offset] = SlipESC_ESC;
                }
                else
                {
                    // maintain the elements
                    out_buf_woutESC[i + offset] = out_buf[i];
                }
            }

            if (offset > 0)
            {
                // the first element is taken over unchanged
                out_buf_woutESC[0] = out_buf[0];
                out_buf = new byte[length + 2 + offset];

                // write the stuffed frame
                for (int i = 0; i < length + 2 + offset; i++)
                {
                    out_buf[i] = out_buf_woutESC[i];
                }
            }

            var out_buf_with_slip = new byte[out_buf.Length + 2];
            out_buf.CopyTo(out_buf_with_slip, 1);
            out_buf_with_slip[0] = SlipEND;
            out_buf_with_slip[out_buf_with_slip.Length - 1] = SlipEND;

            return out_buf_with_slip;

        }
    }
}
