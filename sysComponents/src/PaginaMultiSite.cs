/*
 * Holds a name, an index, a guid and a parentName, and init assigns all four in one call, so a
 * single call fills the whole record.
 */
namespace sysComponents
{
    public class PaginaMultiSite
    {
        public string name { get; set; }
        public int index { get; set; }
        public string guid { get; set; }
        public string parentName { get; set; }

        public void init(string name, int index, string guid, string parentName)
        {
            this.name = name;
            this.index = index;
            this.guid = guid;
            this.parentName = parentName;
        }
    }
}
