/*
 * Request frame that sends parameter values to nodes. Callers fill the public fields, mainly
 * FunctionalParameterValueArray and IndexArray. get_payload then serializes them into a fixed
 * 66-byte payload: header bytes, a two-byte presence mask, two-byte values, a node index list and
 * the lock settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CyvoDex.Constants;

namespace CyvoDex.Frames
{
    public class SendCommandToNodeRequest : FrameBase
    {
        public ushort SessionID;
        public Originator CommandOriginator;
        public Priority PriorityLevel;
        public byte ParameterActive;
        public Dictionary<NodeParameter, ushort> FunctionalParameterValueArray;
        public byte IndexArrayCount;
        public byte[] IndexArray;
        public LockPriorityLevel PriorityLevelLock;
        public byte PL_0_3;
        public byte PL_4_7;
        public byte LockTime;

        public SendCommandToNodeRequest() : base(Command.GW_COMMAND_SEND_REQ)
        {
            SessionID = 0x0000;
            CommandOriginator = Originator.USER;
            PriorityLevel = Priority.USER_LEVEL_2;
            ParameterActive = 0x00;
            FunctionalParameterValueArray = new Dictionary<NodeParameter, ushort>();
            IndexArrayCount = 0x00;
            // The default index list is 19 zero bytes, so get_payload writes a count of 19 unless
            // IndexArray is replaced.
            IndexArray = new byte[19];
            PriorityLevelLock = LockPriorityLevel.NO;
            PL_0_3 = 0x00;
            PL_4_7 = 0x00;
            LockTime = 0x00;
        }

        public override byte[] get_payload()
        {
            var output = new byte[66];

            output[0] = (byte)((SessionID & 0xff00) >> 8);
            output[1] = (byte)((SessionID & 0x00ff));
            output[2] = (byte)((this.CommandOriginator));
            output[3] = (byte)((this.PriorityLevel));
            output[4] = ParameterActive;

            // The mask and values are written only when at least one parameter is set; otherwise
            // offsets 5 to 39 are zeroed.
            if (FunctionalParameterValueArray.Count > 0)
            {
                var variables_avaliable = new BitArray(8);
                for (int i = 0; i < 16; i++)
                {
                    // setting the activ parameter bit
                    if (i < 8)
                    {
                        // Enum.Parse needs NodeParameter members named FP1 through FP16 or it
                        // throws; in this first byte, bit 0 is FP8 and bit 7 is FP1.
                        var functionalParameter = (NodeParameter)Enum.Parse(typeof(NodeParameter), $"FP{8 - i}");
                        if (FunctionalParameterValueArray.ContainsKey(functionalParameter))
                        {
                            variables_avaliable[i] = true;
                        }
                    }
                    else
                    {
                        // write frist bytes
                        if (i == 8)
                        {
                            // BitArray.CopyTo packs index 0 into the lowest bit, so FP1 alone
                            // makes output[5] 0x80.
                            variables_avaliable.CopyTo(output, 5);
                            variables_avaliable = new BitArray(8);
                        }
                        // The second mask byte, at output[6], maps FP16 to bit 0 and FP9 to bit 7.
                        var functionalParameter = (NodeParameter)Enum.Parse(typeof(NodeParameter), $"FP{24 - i}");
                        if (FunctionalParameterValueArray.ContainsKey(functionalParameter))
                        {
                            variables_avaliable[i - 8] = true;
                        }
                    }
                }
                variables_avaliable.CopyTo(output, 6);

                // copy activ parameter informations
                var index = 7;
                // Enum.GetValues yields members sorted by value, and each one takes two bytes from
                // offset 7, high byte first, written as zero when absent from the dictionary.
                foreach (NodeParameter fp_nr in Enum.GetValues(typeof(NodeParameter)))
                {
                    if (FunctionalParameterValueArray.ContainsKey(fp_nr))
                    {
                        // write Two Byte Uint16
                        output[index] = (byte)((FunctionalParameterValueArray[fp_nr] & 0xff00) >> 8);
                        output[index + 1] = (byte)(FunctionalParameterValueArray[fp_nr] & 0x00ff);
                    }
                    else
                    {
                        output[index] = 0;
                        output[index + 1] = 0;
                    }
                    index = index + 2;
                }
            }
            else
            {
                // no information needed
                Array.Copy(new byte[35], 0, output, 5, 35);
            }

            // The count byte comes from IndexArray's length; exactly 20 slots at offsets 42 to 61
            // follow, with extra entries dropped and missing ones set to zero.
            output[41] = (byte)(IndexArray.Length);
            for (int i = 0; i < 20; i++)
            {
                if (i < IndexArray.Length)
                {
                    output[42 + i] = IndexArray[i];
                }
                else
                {
                    output[42 + i] = 0x00;
                }
                
            }
            // The last four bytes carry the lock priority, the two priority-level bytes and the
            // lock time.
            output[62] = ((byte)((this.PriorityLevelLock)));
            output[63] = PL_0_3;
            output[64] = PL_4_7;
            output[65] = LockTime;

            return output;

        }
    }
}
