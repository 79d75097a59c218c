/*
 * Extends FunctionBaseMultiSite with one settable active flag, which is false until set.
 */
namespace sysComponents
{
    public class FunctionMultiSite : FunctionBaseMultiSite
    {
        public bool active { get; set; }
    }
}
