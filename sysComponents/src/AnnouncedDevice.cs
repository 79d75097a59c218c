/*
 * Holds the identity details of one announced device in plain get/set properties over private
 * fields. It turns them into a display string built from the model name and the IEEE text.
 */
namespace sysComponents
{
    public class AnnouncedDevice
    {
        private string _ieee;
        private ushort _shortAddr;
        private string _firmwareVersion;
        private string _modelName;

        public string ieee
        {
            get { return _ieee; }
            set { _ieee = value; }
        }
        public ushort shortAddr
        {
            get { return _shortAddr; }
            set { _shortAddr = value; }
        }
        public string firmwareVersion
        {
            get { return _firmwareVersion; }
            set { _firmwareVersion = value; }
        }
        public string modelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        /// <summary>
        /// For example, modelName "Plug" and ieee "00AB" give "Plug - 00AB". A null or empty
        /// modelName gives ieee alone, which may itself be null.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.modelName))
            {
                return this.modelName + " - " + this.ieee;
            }
            return this.ieee;
        }
    }
}
