/*
 * Wraps a PlantInfo for the plant editor, creating an empty one by default or taking the one
 * supplied.
 */
using MelleLin;
using System;

namespace sysComponents
{
    /// <summary>
    /// E' la classe istanziata dall'editor del singolo impianto
    /// </summary>
    public class SysGWSmartHomePlant
    {
        private PlantInfo _info;

        public SysGWSmartHomePlant()
        {
            _info = new PlantInfo();
        }

        public SysGWSmartHomePlant(PlantInfo inf)
        {
            _info = inf;
        }

        public PlantInfo Info
        {
            get { return _info; }
            set { _info = value; }
        }

        public override string ToString()
        {
            // With an installation name the text is "name - id", for example name "Home" and id
            // "42" give "Home - 42"; otherwise only the id is shown.
            if (!String.IsNullOrEmpty(_info.installationName))
                return _info.installationName + " - " + _info.id;

            return _info.id; 
        }
    }
}
