using Zenbeto.HappyHome20.ObjModel;
using System.Collections.Generic;

namespace sysComponents
{
    /// <summary>
    /// Class that contains the list of the possibile Alarms and the drivers monitored.
    /// </summary>
    public class AlarmStatusData
    {
        /// <summary>
        /// Gets or sets the alarm.
        /// </summary>
        /// <value>
        /// The alarm.
        /// </value>
        public SmartplateAlarmsEnum Alarm { get; set; }

        /// <summary>
        /// Gets or sets the enabled drivers.
        /// </summary>
        /// <value>
        /// The enabled drivers.
        /// </value>
        public List<string> EnabledDrivers { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // The alarm list box has no DisplayMember, so this text is what it shows for each
            // alarm; changing it changes the labels the user sees.
            return this.Alarm.ToString();
        }
    }
}
