/*
 * Holds a name, an index, a guid and a parentName; init assigns only the first three and leaves
 * parentName to its setter.
 */
namespace sysComponents
{
    public class PopupMultiSite
    {
        public string name { get; set; }
        public int index { get; set; }
        public string guid { get; set; }
        public string parentName { get; set; }

        public void init(string name, int index, string guid)
        {
            this.name = name;
            this.index = index;
            this.guid = guid;
        }
    }
}
