/*
 * Defines three tab kinds, valued 0, 1 and 2 in declaration order.
 */
namespace LordaLix
{
	public enum TabTypeEnum
	{
		ProLine,
		TrendLine,
		System
	}
}
