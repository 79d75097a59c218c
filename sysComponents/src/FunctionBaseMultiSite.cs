/*
 * Holds a name, an index and a guid, and init sets all three in one call, overwriting any earlier
 * values.
 */
namespace sysComponents
{
    public class FunctionBaseMultiSite
    {
        public string name { get; set; }
        public int index { get; set; }
        public string guid { get; set; }

        public void init(string name, int index, string guid)
        {
            this.name = name;
            this.index = index;
            this.guid = guid;
        }
    }
}
