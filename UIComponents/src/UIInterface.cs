/*
 * Declares an internal class whose constructor does nothing.
 */
namespace UIComponents
{
    class UIInterface
    {
        public UIInterface()
        {
        }
    }
}
