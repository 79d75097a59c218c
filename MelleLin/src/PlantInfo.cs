/*
 * One gateway entry deserialized from the device list JSON by property name. LoginManager sorts
 * rows by bookmark, shows only the value 1 as bookmarked and uses id as the selectable hub id.
 */
namespace MelleLin
{
    public class PlantInfo
    {
        private string _id;
        private string _installationName;
        private string _role;
        private uint _bookmark;
        private string _deviceType;

        public string id { get { return _id; } set { _id = value; } }
        public string installationName { get { return _installationName; } set { _installationName = value; } }
        public string role { get { return _role; } set { _role = value; } }
        public uint bookmark { get { return _bookmark; } set { _bookmark = value; } }
        public string deviceType { get { return _deviceType; } set { _deviceType = value; } }
    }
}
