/*
 * Holds enumerations for authentication and SNMP settings, plus a property-grid editor for a
 * string-to-string header dictionary. The editor opens a HeaderManager dialog on the current
 * dictionary, or on a new empty one when the property is null. It returns the dialog's data only
 * when the user confirms with OK, and otherwise returns the incoming value unchanged.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace sysComponents
{
    public static class VirtualUtils
    {
        public enum AuthTypeEnum
        {
            Basic,
            Digest,
            Both
        }

        public enum snmpDataType
        {
            Integer32,
            Gauge32,
            TimeTicks,
            IP,
            ObjectIdentifier,
            OctetStringFromByteString,
            OctetString,
            OctetStringFromDecimalString,
            Null
        }

        public enum snmpAuthMethod
        {
            MD5, SHA
        }

        public enum snmpSecurityLevel
        {
            NOAUTHNOPRIV = 0x00,
            AUTHNOPRIV = 0x01,
            /// <summary>
            /// AUTHPRIV sets both flag bits, giving 0x03, so it also contains the AUTHNOPRIV bit.
            /// </summary>
            AUTHPRIV = 0x01 | 0x02
        };

        public enum snmpVersion
        {
            V1 = 0x00,
            V2 = 0x01,
            /// <summary>
            /// V3 is 0x03 rather than 0x02, so the version values are not consecutive.
            /// </summary>
            V3 = 0x03
        }

        public class SysHeaderEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                Dictionary<string, string> data;
                if (value == null)
                {
                    data = new Dictionary<string, string>();
                }
                else 
                {
                    // A non-null value of any other type makes this cast throw
                    // InvalidCastException.
                    data = (Dictionary<string, string>)value;
                }

                HeaderManager internalForm = new HeaderManager(data);
                if(internalForm.ShowDialog() == DialogResult.OK)
                {
                    value = internalForm.GetData();
                }
                
                return value;
            }
        }
    }
}
