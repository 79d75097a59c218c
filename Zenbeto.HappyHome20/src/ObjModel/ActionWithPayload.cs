/*
 * Adds a raw byte payload to the abstract action for derived action types.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
	public abstract class ActionWithPayload: Action
	{
		public byte[] Payload { get; set; }
	}
}
