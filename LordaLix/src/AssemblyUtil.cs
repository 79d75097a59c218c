/*
 * Declares a class whose only member is an empty internal constructor.
 */
using Utils;

namespace LordaLix
{
    class AssemblyUtil
    {
        internal AssemblyUtil()
        {
        }
    }
}
