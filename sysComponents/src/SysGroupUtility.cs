/*
 * Declares an empty public class with no members.
 */
using commComponents;
using System.Windows.Forms;

namespace sysComponents
{
    public class SysGroupUtility
    {

    }
}
