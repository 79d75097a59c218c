/*
 * A payload action whose MAC address array and index are fixed at construction and stored as
 * passed.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
	public class LQIReponseAction: ActionWithPayload
	{
		public byte[] MacAddress { get; }

		public int Index { get; }

		public LQIReponseAction(byte[] macAddress, int index)
		{
			this.MacAddress = macAddress;
			this.Index = index;
		}
	}
}
