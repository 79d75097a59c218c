/*
 * Extends the default System.Text.Json contract resolver so that the model types listed in
 * GetTypeInfo are read and written polymorphically, with a type discriminator property. For each
 * listed type, FindAllDerivedTypes scans that type's assembly for concrete subclasses and keeps
 * the list in a static cache shared by every instance. The constructor flag picks one of two
 * formats: "$class" with short type names, or "$type" with the full type name plus the assembly
 * name.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Zenbeto.Core.Json
{
    public class PolymorphicTypeResolver : DefaultJsonTypeInfoResolver
    {
        /// <summary>
        /// True selects the "$class" discriminator with short names; false selects "$type" with
        /// "FullName, AssemblyName" values.
        /// </summary>
        readonly bool _configuration;

        /// <summary>
        /// Keyed by base type. It is shared by all resolver instances and both formats, since the
        /// derived-type list does not depend on the flag.
        /// </summary>
        public static readonly ConcurrentDictionary<Type, List<Type>> Cache = new ConcurrentDictionary<Type, List<Type>>();

        public PolymorphicTypeResolver(bool configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Returns the non-abstract classes in the base type's own assembly that inherit from it,
        /// directly or indirectly. Subclasses defined in other assemblies are not found.
        /// </summary>
        public static List<Type> FindAllDerivedTypes(Type type)
        {
            // On a hit, callers receive the same list object that was stored.
            if (Cache.TryGetValue(type, out List<Type> types)) { return types; }
            List<Type> result = Assembly
                .GetAssembly(type)
                .GetTypes()
                .Where(t => t.IsSubclassOf(type) && !t.IsAbstract)
                .ToList();
            // The list is stored before the fallback below runs; because it is the same object,
            // the cached entry also holds the added base type.
            Cache[type] = result;
            // With no concrete subclass the base type stands in for itself: Ref<Scene> with none
            // yields [Ref<Scene>], so it still gets a discriminator entry. When a subclass exists,
            // the base type itself is not in the list, since IsSubclassOf excludes the type
            // itself.
            if (result.Count == 0)
                result.Add(type);
            return result;
        }

        public override JsonTypeInfo GetTypeInfo(System.Type type, JsonSerializerOptions options)
        {
            // The list is rebuilt on every call and only membership is checked, so neither order
            // nor a repeated entry changes the result.
            List<Type> polymorphicTypes = new List<System.Type>();
            polymorphicTypes.Add(typeof(Zenbeto.Zigbee.Models.BindingTableEntry));

            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.FunctionChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.SensorActuatorAssociation));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Action));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.EntryAction));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Match));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.GreenPowerAction));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.HADevice));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.GWHub));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.ZigbeeEndpoint));
            // Closed Ref types are listed one by one; a Ref<T> with any other argument gets no
            // polymorphism options.
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Ref<Zenbeto.HappyHome20.ObjModel.FunctionChannel>));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Ref<Zenbeto.HappyHome20.ObjModel.Scene>));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Ref<Zenbeto.HappyHome20.ObjModel.HADevice>));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Ref<Zenbeto.HappyHome20.ObjModel.GWHub>));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Ref<Zenbeto.HappyHome20.ObjModel.ZigbeeEndpoint>));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Setting));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.ZigbeeHADevice));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.ZigbeeAddress));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.ZigbeeScene));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.ZigbeeSceneExtension));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Setting));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.IotHubDevice));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.GreenPowerDevice));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.GreenPowerActionDeviceCommand));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Scene));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.SupervisionView));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Zone));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Room));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Element));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Rule));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.TimedAction));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.DeviceCommandAction));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.ConditionAction));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.ForkAction));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.And));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.TimeConstraint));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.ReadProperty));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.ObjModel.Timer));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.WritePropertyAction));

            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Offload.ConnectivityMessage));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Configuration));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.GpsLocation));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.SceneVirtualActuator));

            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.OnOffActuatorZigbeeActuatorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.SmokeSensorZigbeeSensorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.TemperatureSensorZigbeeSensorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.FloodSensorZigbeeSensorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.PresenceSensorZigbeeSensorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.LightSensorZigbeeSensorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.SetpointThermostatZigbeeActuatorChannel));

            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Offload.SmartPlateConfiguration));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.RemoteControllerZigbeeSensorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.SmartPlateZigbeeActuatorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.EnergyMeterZigbeeSensorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.LoadControllerActuatorZigbeeActuatorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.ZigbeeSensorActuatorAssociation));

            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.OnOffLightZigbeeActuatorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.TranslationUpdate));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.TranslationUpdateInfo));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.SensorActuatorAssociation));

            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.DimmerZigbeeActuatorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.ShutterZigbeeActuatorChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.IotHubGenericChannel));
            polymorphicTypes.Add(typeof(Zenbeto.HappyHome20.ObjModel.Channels.ContactSwitchSensorZigbeeSensorChannel));

            // The default contract is built first and then changed in place; types not in the list
            // are returned exactly as the base resolver built them.
            JsonTypeInfo jsonTypeInfo = base.GetTypeInfo(type, options);

            if (polymorphicTypes.Contains(type))
            {

                List<System.Type> derivedTypes = FindAllDerivedTypes(jsonTypeInfo.Type);
                // IgnoreUnrecognizedTypeDiscriminators lets an unknown discriminator value
                // deserialize as the declared type instead of failing. FailSerialization makes
                // writing an instance whose runtime type is not registered throw.
                jsonTypeInfo.PolymorphismOptions = new JsonPolymorphismOptions()
                {
                    TypeDiscriminatorPropertyName = _configuration ? "$class" : "$type",
                    IgnoreUnrecognizedTypeDiscriminators = true,
                    UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FailSerialization
                };

                foreach (Type derivedType in derivedTypes)
                {
                    if (_configuration)
                    {
                        // A generic type's Name carries the arity suffix, so every closed Ref<T>
                        // gets the tag "Ref", as in {"$class": "Ref", ...}.
                        if (derivedType.Name.Equals("Ref`1"))
                        {
                            jsonTypeInfo.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(derivedType, "Ref"));
                        }
                        else if (derivedType.Name.Equals("ZigbeeSetting"))
                        {
                            // When a derived type is named ZigbeeSetting, the entry registers the
                            // requested type under the requested type's own name, not the
                            // subclass.
                            jsonTypeInfo.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(type, type.Name));
                        }
                        else
                        {
                            // The tag is the class's short Name without its namespace, so short
                            // names must differ among one base type's subclasses.
                            jsonTypeInfo.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(derivedType, derivedType.Name));

                        }
                    }
                    else
                    {
                        // The tag is the full type name plus the assembly's simple name, without
                        // version or key, in the form "Namespace.Type, AssemblyName".
                        AssemblyName name = derivedType.Assembly.GetName();
                        jsonTypeInfo.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(derivedType,
                            derivedType.FullName + ", " + name.Name));
                    }
                }
            }

            return jsonTypeInfo;
        }
    }
}
