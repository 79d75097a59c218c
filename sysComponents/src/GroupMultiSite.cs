/*
 * Holds a name, a guid and a parentName, all plain strings, and init sets all three in one call.
 */
namespace sysComponents
{
    public class GroupMultiSite
    {
        public string name { get; set; }
        public string guid { get; set; }
        public string parentName { get; set; }

        public void init(string name, string guid, string parentName)
        {
            this.name = name;
            this.guid = guid;
            this.parentName = parentName;
        }
    }
}
