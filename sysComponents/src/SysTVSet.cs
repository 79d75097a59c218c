/*
 * Configuration object for a TV set or projector, holding a device model and a COM port number.
 * init reads both from XML attributes, and the property setters write each change straight back to
 * the node. After loading, init calls generateStatusAndCommandsAfterInit. generateCommandDescs
 * clears this object's commands and then registers a command list that depends on the device
 * model. IsLicenseValid and getRequiredLicense both require the ALL_ADVANCED license.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.IO.Ports;
using Newtonsoft.Json;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

using TVSetResources = sysComponents.Resources.SysTVSet;

namespace sysComponents
{
    [UIComponentPriority(20, 30, true, true)]
    public class SysTVSet : SysGenericObj
    {
        /// <summary>
        /// Resource type for this object's localized texts.
        /// </summary>
        public Type LocalResource = typeof(TVSetResources);

        SysTVSetDevice _device;
        /// <summary>
        /// -1 when no port is configured; this is also the default when the attribute is missing.
        /// </summary>
        int _com_port_num;

        public SysTVSet()
            : base()
        {
            _device = SysTVSetDevice.LGTV;
            _com_port_num = -1;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            // A missing attribute falls back to LGTV; a non-numeric one makes int.Parse throw.
            if (XmlCfg.Attributes[@"device"] != null)
            {
                _device = (SysTVSetDevice)int.Parse(XmlCfg.Attributes[@"device"].Value);
            }
            else
            {
                _device = SysTVSetDevice.LGTV;
            }

            if (XmlCfg.Attributes[@"com_port_num"] != null)
            {
                _com_port_num = int.Parse(XmlCfg.Attributes[@"com_port_num"].Value);
            }
            else
            {
                _com_port_num = -1;
            }
            // Runs after the fields are read, so generated commands follow the loaded device
            // model.
            generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Nothing extra to add, since the property setters already write their attributes to the
        /// node.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        public override bool IsLicenseValid(LicensesManager license)
        {
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.ALL_ADVANCED);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.ALL_ADVANCED;
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(10)]
        public SysTVSetDevice device
        {
            get { return _device; }
            set
            {
                // Writes the attribute but does not rebuild the command list. my_node must already
                // be set, otherwise the cast or the call fails.
                _device = value;
                ((XmlElement)my_node).SetAttribute(@"device", ((int)value).ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(20)]
        public int com_port_num
        {
            get { return _com_port_num; }
            // Like device, writes immediately into my_node.
            set { _com_port_num = value; ((XmlElement)my_node).SetAttribute(@"com_port_num", value.ToString()); }
        }

        public override void generateCommandDescs()
        {
            // Clearing first means repeated calls replace the command set instead of duplicating
            // it.
            removeCommandDescs();

            string html_name = getHtmlName();

            switch (_device)
            {
                // LGTV and GenericIP share the same seven commands: channel, source, mute, power,
                // volume, volume up and volume down.
                case SysTVSetDevice.LGTV:
                case SysTVSetDevice.GenericIP:
                    new GenericCommandDesc(@"setTVChannel", name + @"-" + TVSetResources.Set_the_TV_channnel_number,
                        1, new string[] { TVSetResources.channel_number }, new string[] { @"channel_number" },
                        html_name, index, this, 601, 20, 30, 0).addCommandToSystem();
                    new GenericCommandDesc(@"setSource", name + @"-" + TVSetResources.Set_the_video_source,
                        1, new string[] { TVSetResources.source_number }, new string[] { @"source_number" },
                        html_name, index, this, 602, 20, 30, 1).addCommandToSystem();
                    new GenericCommandDesc(@"setMute", name + @"-" + TVSetResources.Mute_or_unmute_the_audio,
                        1, new string[] { TVSetResources.status_muted }, new string[] { @"status_muted" },
                        html_name, index, this, 603, 20, 30, 2).addCommandToSystem();
                    new GenericCommandDesc(@"setPowerState", name + @"-" + TVSetResources.Power_on_or_standby_the_device,
                        1, new string[] { TVSetResources.status_power }, new string[] { @"status_power" },
                        html_name, index, this, 604, 20, 30, 3).addCommandToSystem();
                    new GenericCommandDesc(@"setVolume", name + @"-" + TVSetResources.Set_the_audio_volume,
                        1, new string[] { TVSetResources.volume_level }, new string[] { @"volume_level" },
                        html_name, index, this, 605, 20, 30, 4).addCommandToSystem();
                    // Volume up and down take no parameters, so they pass a count of 0 and no
                    // names.
                    new GenericCommandDesc(@"setVolumeUP", name + @"-" + TVSetResources.Set_the_audio_volume_up,
                        0, null,
                        html_name, index, this, 606, 20, 30, 5).addCommandToSystem();
                    new GenericCommandDesc(@"setVolumeDOWN", name + @"-" + TVSetResources.Set_the_audio_volume_down,
                        0, null,
                        html_name, index, this, 607, 20, 30, 6).addCommandToSystem();
                    break;
                // The projector gets only source and power, with the same code numbers as the TV
                // versions.
                case SysTVSetDevice.SanyoProjector:
                    new GenericCommandDesc(@"setSource", name + @"-" + TVSetResources.Set_the_video_source,
                        1, new string[] { TVSetResources.source_number }, new string[] { @"source_number" },
                        html_name, index, this, 602, 20, 30, 7).addCommandToSystem();
                    new GenericCommandDesc(@"setPowerState", name + @"-" + TVSetResources.Power_on_or_standby_the_device,
                        1, new string[] { TVSetResources.status_power }, new string[] { @"status_power" },
                        html_name, index, this, 604, 20, 30, 8).addCommandToSystem();
                    break;
                // Any other device model registers no commands.
                default:
                    break;
            }
        }

        public override void removeCommandDescs()
        {
            string html_name = getHtmlName();

            // Removal uses the same html name and index pair that the commands were registered
            // with.
            removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, index);
        }
    }
}
