/*
 * Base for sensor channel configurations whose abstract Type decides which settings are live. The
 * true/false target behaviours exist only for SINGLE_CHANNEL, and the extended parameter list
 * exists only for MULTIPLE_CHANNEL. For any other Type the getters return null and the setters
 * drop the value, so a subclass selects the behaviour just by what Type returns.
 */
using System;
using System.Collections.Generic;
using GW_Models.Shared;

namespace Zenbeto.HappyHome20.ObjModel
{
    public abstract class SensorConfiguration
    {
        SensorTargetBehaviourEnum _behaviourWhenTrue;
        SensorTargetBehaviourEnum _behaviourWhenFalse;
        List<ExtendedParameterElement> _sensorParameters;

        #region Public properties

        public abstract SensorTypeEnum? Type { get; }
        public  string SourceChannelId { get; set; }
        public List<string> LinkedChannelIds { get; set; }

        /// <summary>
        /// Setting null, or setting a value on a configuration that is not single-channel, is
        /// ignored without error. Until a value is stored, the getter returns the enum's default
        /// value; BehaviourWhenFalse follows the same rules.
        /// </summary>
        public SensorTargetBehaviourEnum? BehaviourWhenTrue
        {
            get
            {
                return Type == SensorTypeEnum.SINGLE_CHANNEL ? _behaviourWhenTrue : (SensorTargetBehaviourEnum?)null;
            }
            set
            {
                if (Type == SensorTypeEnum.SINGLE_CHANNEL  && value is not null)
                {
                    _behaviourWhenTrue = value.Value;
                }
            }
        }
        public SensorTargetBehaviourEnum? BehaviourWhenFalse
        {
            get
            {
                return Type == SensorTypeEnum.SINGLE_CHANNEL ? _behaviourWhenFalse : (SensorTargetBehaviourEnum?)null;
            }
            set
            {
                if (Type == SensorTypeEnum.SINGLE_CHANNEL && value is not null)
                {
                    _behaviourWhenFalse = value.Value;
                }
            }
        }


        public List<ExtendedParameterElement> SensorParameters
        {
            get
            {
                // Uses the same gating as the behaviours, keyed on MULTIPLE_CHANNEL; the list is
                // stored by reference.
                return Type == SensorTypeEnum.MULTIPLE_CHANNEL ? _sensorParameters : null;
            }
            set
            {
                if (Type == SensorTypeEnum.MULTIPLE_CHANNEL && value is not null)
                {
                    _sensorParameters = value;
                }
            }
        }

        #endregion

        #region Override Object Methods

        public override string ToString()
        {
            // Expects LinkedChannelIds to be set. For ids a and b the result is "LINKED
            // CHANNELS\n{\n\t a\n\t b\n}".
            var linkedChannelsString = "";
            foreach (var channelId in LinkedChannelIds)
            {
                linkedChannelsString += "\t " + channelId + "\n";
            }

            return LinkedChannelIds.Count != 0 ? $"LINKED CHANNELS\n{{\n{linkedChannelsString}}}" : $"NO LINKED CHANNELS\n";
        }

        #endregion
    }
}
