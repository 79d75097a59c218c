/*
 * Lists six title bar parts, valued 0 to 5 in declaration order.
 */
using System.Drawing;
using System.Windows.Forms;
using LordaLix;

namespace TitleBar
{
	public enum Components
	{
		Close,
		Help,
		Icon,
		Minimize,
		RestoreDownMaximize,
		Title
	}
}
