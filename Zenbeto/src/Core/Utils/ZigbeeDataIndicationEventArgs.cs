using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.FromMiniGw;
using System;

namespace Zenbeto.Core.Utils
{
	public static class ZigbeeDataIndicationEventArgs
	{
		/// <summary>
		/// Bit 2 of the frame control byte marks a manufacturer-specific frame.
		/// </summary>
		const byte MFG_FLAG = 0b_00000100;

		/// <summary>
		/// Returns true if cluster specific command is manufacturer specific
		/// </summary>
		public static bool IsMfg(this ZBNotifyDataIndicationRequest indication)
		{
			// The flag alone is not enough; at least 4 bytes are required so the two-byte code
			// after the frame control can be read.
			return indication.Asdu.ToByteArray()?.Length > 0 && (
				(indication.Asdu.ToByteArray()[0] & MFG_FLAG) == MFG_FLAG
				&& indication.Asdu.ToByteArray().Length > 3);
		}

		/// <summary>
		/// Returns 2 if cluster specific command is manufacturer specific, otherwise 0
		/// </summary>
		public static int GetMfgDelta(this ZBNotifyDataIndicationRequest indication)
		{
			// The manufacturer code adds two header bytes, shifting the sequence number, command
			// id and payload start.
			return indication.Asdu.ToByteArray()?.Length > 0 && indication.IsMfg() ? 2 : 0;
		}

		/// <summary>
		/// Returns VendorCode if cluster specific command is manufacturer specific, otherwise 0
		/// </summary>
		public static ushort GetMfgCode(this ZBNotifyDataIndicationRequest indication)
		{
			if (!indication.IsMfg())
				return 0;
			// Bytes 1 and 2 hold the code, read in BitConverter's machine byte order.
			return BitConverter.ToUInt16(indication.Asdu.ToByteArray(), 1);
		}

		/// <summary>
		/// Null if payload is empty
		/// </summary>
		public static byte? GetFrameControl(this ZBNotifyDataIndicationRequest indication)
		{
			return indication.Asdu.ToByteArray()?.Length > 0
				? indication.Asdu.ToByteArray()[0]
				: null;
		}

		public static byte? GetSequenceNumber(this ZBNotifyDataIndicationRequest indication)
		{
			// Offset 1 normally, 3 for manufacturer-specific frames; null when the frame is too
			// short.
			return indication.Asdu.ToByteArray()?.Length > 1 + indication.GetMfgDelta()
				? indication.Asdu.ToByteArray()[1 + indication.GetMfgDelta()]
				: null;
		}

		public static byte? GetCommandId(this ZBNotifyDataIndicationRequest indication)
		{
			return indication.Asdu.ToByteArray()?.Length > 2 + indication.GetMfgDelta()
				? indication.Asdu.ToByteArray()[2 + indication.GetMfgDelta()]
				: null;
		}

		/// <summary>
		/// Returns the index from wich payload starts
		/// </summary>
		public static int GetStartPayloadIndex(this ZBNotifyDataIndicationRequest indication)
		{
			// 3 for plain frames, 5 for manufacturer-specific ones. Not checked against the frame
			// length.
			return 3 + indication.GetMfgDelta();
		}

		public static bool IsServerToClient(this ZBNotifyDataIndicationRequest indication)
		{
			// Bit 3 of the frame control. An empty payload gives null, which compares as false.
			return (indication.GetFrameControl() & 0b_00001000) > 0;
		}
	}
}
