/*
 * Declares an empty class whose parameterless constructor does nothing.
 */
namespace Zenbeto.Model.Net48
{
    public class Class1
    {
        public Class1()
        {
        }
    }
}
