/*
 * A custom attribute that tags a member with a Zigbee attribute id, which is set only by the
 * constructor.
 */
using System;
namespace Zenbeto.Zigbee.Models
{
    public class AttributeIdAttribute : Attribute
    {

        public AttributeIdAttribute(ushort zigbeeAttributeId)
        {
            Id = zigbeeAttributeId;
        }

        public ushort Id { get; private set; }

    }
}
