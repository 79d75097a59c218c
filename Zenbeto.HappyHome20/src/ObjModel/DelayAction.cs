/*
 * An action in the chain that carries an integer Delay value.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
	public class DelayAction : Action
	{
		public int Delay { get; set; }
	}
}
