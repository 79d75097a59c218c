/*
 * Models the contents of a hub. GWHub holds lists of devices, channels, scenes and other entries.
 * Ref<T> points at an entry by a text path: Get resolves the path by reflection over GWHub's
 * property names, and the CreateRef helpers on FunctionChannel, HADevice and Scene build such
 * paths from list positions. FunctionChannel and Scene use Id alone as their identity, which
 * affects both IndexOf in CreateRef and Ref equality through Obj. AlwaysOnLogicBase supplies an
 * Enabled flag that raises change notifications. The remaining classes are property holders for
 * Zigbee, Green Power, scene and load-controller data.
 */
using GW_Common.Attributes;
using Zenbeto.HappyHome20.Attributes;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zenbeto.HappyHome20.ObjModel
{
    /// <summary>
    /// Points into a GWHub by text path. Obj caches the target and is skipped by System.Text.Json.
    /// </summary>
    [Ref]
    public class Ref<T>
    {
        /// <summary>
        /// Path is "/collection/index" or "/collection/index/subcollection/subindex", and
        /// collection names match case-insensitively, so "/channels/3" reads Channels[3]. Indices
        /// are list positions, so a path points elsewhere once earlier entries are removed or
        /// reordered.
        /// </summary>
        public T Get(GWHub hub)
        {
            // RemoveEmptyEntries drops the leading slash and any doubled slashes, so
            // "//channels//3" also gives ["channels", "3"]. An empty Path leaves no parts, so
            // First throws InvalidOperationException.
            var parts = Path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            // The first segment names a GWHub property, so renaming a list property on GWHub
            // breaks every stored path that uses the old name.
            var resourcesPath = parts.First();
            // int.Parse throws FormatException for a non-numeric index.
            var objId = int.Parse(parts.Skip(1).First());
            // Only public instance properties are searched.
            var coll = typeof(GWHub).GetProperty(resourcesPath, 
                System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).GetValue(hub) as IList;
            // An unknown collection name makes GetProperty return null, and the chained GetValue
            // throws NullReferenceException before this check is reached.
            if (coll != null)
            {
                // A path with exactly two segments ends here. With three segments, parts[3] throws
                // IndexOutOfRangeException, and any segments after the fourth are ignored. The (T)
                // cast throws InvalidCastException if the entry is not a T.
                if (parts.Length == 2)
                    return (T)coll[objId];
                else
                {
                    // The sub-collection is read through ZigbeeHADevice's properties. Reflection's
                    // GetValue throws if the entry is not that type.
                    resourcesPath = parts[2];
                    // The parent entry is read by the first index before that index is overwritten
                    // with the sub-index.
                    var devObj = coll[objId];
                    objId = int.Parse(parts[3]);
                    // As with the hub lookup, an unknown sub-collection name makes GetProperty
                    // return null, and GetValue then throws NullReferenceException.
                    var deviceColl = typeof(ZigbeeHADevice).GetProperty(resourcesPath,
                        System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
                        .GetValue(devObj) as IList;
                    // If the device property holds null or a non-list value, control falls through
                    // to the generic exception.
                    if (deviceColl != null)
                        return (T)deviceColl[objId];
                }
            }
            // Reached when the named member is not an IList or is null.
            throw new Exception();
        }

        /// <summary>
        /// Obj takes part in equality. A Ref with Obj set therefore differs from one with the same
        /// Path but no Obj, such as one that was deserialized or built by HADevice.CreateRef.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Obj is compared with T's default comparer. For FunctionChannel or Scene, whose
            // Equals compare Id, two Refs with the same Path and equal-Id targets are therefore
            // equal even if they hold different instances.
            return obj is Ref<T> @ref &&
                   Path == @ref.Path &&
                   EqualityComparer<T>.Default.Equals(Obj, @ref.Obj);
        }

        /// <summary>
        /// Must combine the same members as Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // The default comparers hash a null Path or a null Obj as 0, so a Ref with neither set
            // still gets a stable hash.
            int hashCode = 1168702176;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Path);
            hashCode = hashCode * -1521134295 + EqualityComparer<T>.Default.GetHashCode(Obj);
            return hashCode;
        }

        /// <summary>
        /// Get re-resolves this text on every call and never fills Obj, so Obj stays null after
        /// deserialization unless other code sets it.
        /// </summary>
        public string Path { get; set; }
        
        [JsonIgnore]
        public T Obj { get; set; }
    }

    /// <summary>
    /// Identity is Id alone: Equals and GetHashCode ignore every other member, and two channels
    /// with null Id are equal.
    /// </summary>
    public class FunctionChannel
    {
        public bool IsInRoomGroup { get; set; }
        public Ref<HADevice> ContainingDevice { get; set; }
        public IEnumerable<SensorActuatorAssociation> Targets { get; set; }
        public virtual IEnumerable<ActuationModes> BindToMeActuationModes { get; set; }
        public virtual IEnumerable<ActuationModes> AllowedActuationModes { get; set; }
        public virtual FunctionCategory Category { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// This list and Settings start empty, while Targets, AssociatedChannels and the other
        /// reference-typed members start null.
        /// </summary>
        public virtual List<string> AssociatedChannelsNames { get; set; } = new List<string>();
        public virtual List<Setting> Settings { get; set; } = new List<Setting>();
        /// <summary>
        /// The virtual members let subclasses fix values, as SceneSequenceVirtualActuator does for
        /// AllowedActuationModes and Category.
        /// </summary>
        public virtual Functions ImplementedFunction { get; set; }
        public virtual List<Ref<FunctionChannel>> AssociatedChannels { get; set; }
        public virtual bool IsVirtual { get; set; }
        public virtual bool IsActuator { get; set; }
        public virtual bool IsHidden { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// IndexOf matches through Equals, i.e. by Id, even when ch is a different instance. A
        /// channel absent from hub.Channels gets index -1 in the path.
        /// </summary>
        public static Ref<FunctionChannel> CreateRef(GWHub hub, FunctionChannel ch)
        {
            var objId = hub.Channels.IndexOf(ch);
            var res = new Ref<FunctionChannel>()
            {
                Path = "/channels/" + objId.ToString(),
                Obj = ch
            };
            return res;
        }
        public override bool Equals(object obj)
        {
            // String == compares ordinally and is case-sensitive, so Ids differing only in case
            // are different channels.
            return obj is FunctionChannel channel &&
                   Id == channel.Id;
        }

        public override int GetHashCode()
        {
            // Hashing Id alone matches Equals. A null Id hashes to 0, giving the constant itself.
            return 2108858624 + EqualityComparer<string>.Default.GetHashCode(Id);
        }
    }

    


    /// <summary>
    /// A device whose individual address comes from its Zigbee address rather than from a stored
    /// value.
    /// </summary>
    public class IotHubDevice : HADevice
    {
        /// <summary>
        /// Defaults to a fixed text unless it is assigned or deserialized.
        /// </summary>
        public string Scope { get; set; } = "ThermoICE";
        public ZigbeeAddress Address { get; set; }
        public IEnumerable<ZigbeeEndpoint> EndPoints { get; set; }
        public bool RxOnWhenIdle { get; set; }

        /// <summary>
        /// The override supplies only a getter, so an assignment reaches the inherited setter,
        /// whose stored value this getter never reads. A null Address yields an empty string
        /// through the interpolation.
        /// </summary>
        public override string IndividualAddress
        {
            get
            {
                return $"{this.Address}";
            }
        }

        public ZigbeeDeviceCapabilities capabilities { get; set; }

    }



    public class IotHubGenericChannel : FunctionChannel
    {

        public string MacAddress { get; set; }
        public string Scope { get; set; }
        /// <summary>
        /// Holds a System.Text.Json node, so this configuration is kept as raw JSON rather than as
        /// typed members.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode Configuration { get; set; }
        public byte Endpoint { get; set; }
    }

    /// <summary>
    /// A VirtualComponet representing a scene actuation
    /// </summary>
    [TSInclude]
    public class SceneVirtualActuator : FunctionChannel
    {
        /// <summary>
        /// A reference to the scene being actuated
        /// </summary>
        public Ref<Scene> AssociatedScene { get; set; }
        /// <summary>
        /// Specific scene driving parameters
        /// </summary>
        public List<Setting> SceneSensitivities { get; set; }
    }

    /// <summary>
    /// Exposes play, pause and stop as actuation modes, each one forwarded to the attached scene
    /// sequence.
    /// </summary>
    [TSInclude]
    public class SceneSequenceVirtualActuator : FunctionChannel
    {
        [Actionable]
        [ActuationMode(ActuationModes.SceneSequencePause)]
        public void Pause()
        {
            // Each action does nothing while no sequence is attached.
            AssociatedSceneSequence?.Pause();
        }

        [Actionable]
        [ActuationMode(ActuationModes.SceneSequencePlay)]
        public void Play()
        {
            // The play mode maps to Start on the sequence.
            AssociatedSceneSequence?.Start();
        }

        [Actionable]
        [ActuationMode(ActuationModes.SceneSequenceStop)]
        public void Stop()
        {
            AssociatedSceneSequence?.Stop();
        }


        /// <summary>
        /// Fixed set, returned as a new array on each read.
        /// </summary>
        public override IEnumerable<ActuationModes> AllowedActuationModes
        {
            get
            {
                return new ActuationModes[] {
                    ActuationModes.SceneSequencePlay,
                    ActuationModes.SceneSequencePause,
                    ActuationModes.SceneSequenceStop };
            }
        }


        /// <summary>
        /// Holds the sequence object directly, not through a Ref as SceneVirtualActuator does for
        /// its scene, so serialization embeds the sequence instead of a path.
        /// </summary>
        public virtual SceneSequence AssociatedSceneSequence { get; set; }

        /// <summary>
        /// The setter discards its value, so neither assignment nor deserialization changes the
        /// category.
        /// </summary>
        public override FunctionCategory Category
        {
            get => FunctionCategory.AlwaysOnBehaviour;
            set { }
        }

    }

    /// <summary>
    /// A resolved pairing of a source channel and a target channel with the command text between
    /// them, holding direct channel objects rather than Refs.
    /// </summary>
    public class ActualBind
    {
        public FunctionChannel SourceChannel { get; set; }
        public FunctionChannel TargetChannel { get; set; }
        public string Command { get; set; }
    }

    [ExamineDerived]
    public class ThermoProfile
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public double Value { get; set; }
        public string Color { get; set; }
        public string Season { get; set; }
    }

    /// <summary>
    /// Base for all hub devices. Devices sit in GWHub.Devices and are addressed as "/devices/i" by
    /// CreateRef.
    /// </summary>
    [ExamineDerived]
    public abstract class HADevice
    {
        public string GWCode { get; set; }
        public string ManufacturerName { get; set; }
        public string ModelName { get; set; }
        /// <summary>
        /// Virtual so that a subclass can derive the address, as IotHubDevice does from its Zigbee
        /// address.
        /// </summary>
        public virtual string IndividualAddress { get; set; }
        public string FWVersion { get; set; }
        public string Description { get; set; }
        public Dictionary<string, object> Properties { get; set; }
        /// <summary>
        /// These are Refs, so each entry carries a "/channels/i" path into GWHub.Channels rather
        /// than an owned channel.
        /// </summary>
        public List<Ref<FunctionChannel>> Channels { get; set; }
        public List<ZigbeeEndpoint> ZigbeeEndpoints { get; set; }
        /// <summary>
        /// Only GlobalSettings starts as an empty list; Properties, Channels and ZigbeeEndpoints
        /// start null.
        /// </summary>
        public List<Setting> GlobalSettings { get; set; } = new List<Setting>();

        /// <summary>
        /// Obj is left unset here. HADevice itself does not override Equals, so IndexOf matches by
        /// reference unless a subclass does; an absent device gives -1.
        /// </summary>
        public static Ref<HADevice> CreateRef(GWHub hub, HADevice device)
        {
            var objId = hub.Devices.IndexOf(device);
            var res = new Ref<HADevice>()
            {
                Path = "/devices/" + objId.ToString(),
            };
            return res;
        }

        protected HADevice() { }
    }

    /// <summary>
    /// Base for hub logic objects. Subclasses supply the referenced objects, the container name,
    /// Init, and the binding and unbinding of property-change handlers.
    /// </summary>
    public abstract class AlwaysOnLogicBase
    {
        public virtual string CreatorRole { get; set; }
        /// <summary>
        /// New instances start enabled.
        /// </summary>
        protected bool isEnabled = true;
        /// <summary>
        /// Events fire only on an actual change: PropertyChanged first, then NotifyConfigChanged.
        /// </summary>
        public virtual bool Enabled
        {
            get => isEnabled;
            set
            {
                // Assigning the current value again raises no event.
                if (this.isEnabled != value)
                {
                    // The field is updated before either notification, so handlers that read
                    // Enabled see the new value.
                    this.isEnabled = value;
                    FirePropertyChanged("Enabled");
                    NotifyConfigChanged("Enabled");
                }
            }
        }
        public virtual string Id { get; set; }
        public virtual string Name { get; set; }
        [ExcludeFromJson]
        public abstract IEnumerable<object> ReferencedObjects { get; }
        protected abstract string ContainerName { get; }
        public abstract void BindPropertyChange();
        public abstract void Init();
        public abstract void UnbindPropertyChange();

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void FirePropertyChanged(string propName)
        {
            // With no subscribers the null-conditional call does nothing. The event arguments
            // carry only the property name.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propName));

        }


        /// <summary>
        /// Empty hook for subclasses, called after PropertyChanged.
        /// </summary>
        protected virtual void NotifyConfigChanged(string propName)
        {
        }

    }

    /// <summary>
    /// A named group of sensor channels with shared settings. Both lists start empty, so adding to
    /// them needs no null check.
    /// </summary>
    public class BindingGroup
    {

        public bool Dirty { get; set; }
        public string Name { get; set; }
        public List<FunctionChannel> Sensors { get; set; } = new List<FunctionChannel>();
        public List<Setting> Settings { get; set; } = new List<Setting>();
    }

    /// <summary>
    /// Links a sensor side to an actuator channel, which is held as a Ref path, along with the
    /// actuation mode of each side.
    /// </summary>
    public class SensorActuatorAssociation
    {
        public ActuationModes ActuationMode { get; set; }
        public Ref<FunctionChannel> Actuator { get; set; }
        public ActuationModes ActuatorActuationMode { get; set; }
        public ushort AssociationGroupId { get; set; }
        public IEnumerable<Setting> Settings { get; set; }
    }

    /// <summary>
    /// Adds Zigbee endpoint references for the source and destination of the association.
    /// </summary>
    public class ZigbeeSensorActuatorAssociation : SensorActuatorAssociation
    {
        public Ref<ZigbeeEndpoint> Source { get; set; }
        public Ref<ZigbeeEndpoint> Destination { get; set; }
    }

    /// <summary>
    /// Subclasses decide what Value holds; callers receive an untyped object.
    /// </summary>
    public abstract class Measure
    {
        public abstract object Value { get; }

    }

    public class ZigbeeSceneExtension
    {
        public ushort ClusterId { get; set; }
        public object[] DecodedAttributeValues { get; set; }
        public List<int> ExtensionFieldSet { get; set; }
    }

    /// <summary>
    /// Equality and hash use Id only, so CreateRef's IndexOf matches any Scene with the same Id.
    /// </summary>
    [IdUnique]
    public class Scene
    {
        public bool Dirty { get; set; }
        public byte Endpoint { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public List<Ref<FunctionChannel>> ParticipatingActuators { get; set; }
        public byte ZigbeeSceneId { get; set; }
        public byte ZigbeeGroupId { get; set; }
        public string ZigbeeSceneName { get; set; }
        public int ZigbeeTransitionTime { get; set; }

        public static Ref<Scene> CreateRef(GWHub hub, Scene sc)
        {
            // An absent scene gives index -1, making the path "/scenes/-1", which Get later fails
            // to read.
            var objId = hub.Scenes.IndexOf(sc);
            var res = new Ref<Scene>()
            {
                Path = "/scenes/" + objId.ToString(),
                Obj = sc
            };
            return res;
        }
        public override bool Equals(object obj)
        {
            // Compares the integer Id only, so Dirty, Name and all Zigbee fields are ignored.
            return obj is Scene scene &&
                   Id == scene.Id;
        }

        public override int GetHashCode()
        {
            // Hashes only Id, matching Equals, so a Scene used as a dictionary key must keep its
            // Id unchanged while stored.
            return 2108858624 + Id.GetHashCode();
        }
    }

    public class Setting
    {
        public virtual string Name { get; set; }
        /// <summary>
        /// Untyped, so readers must convert the stored object to the type they expect.
        /// </summary>
        public virtual object Value { get; set; }
    }


    public class TranslationUpdate
    {
        public string GpdDevice { get; set; }
        public string SecurityKey { get; set; }
        public byte GpdCommandId { get; set; }
        public byte ZclEndPoint { get; set; }
        public ushort ZclProfile { get; set; }
        public ushort ZclCluster { get; set; }
        public List<TranslationUpdateInfo> Info { get; set; }
    }

    public class SinkUpdate
    {
        public string GpdDevice { get; set; }
        public string SecurityKey { get; set; }
    }
    public class TranslationUpdateInfo
    {
        public byte ZclCommand { get; set; }
        public byte[] ZclCommandPayload { get; set; }
        public byte[] AdditionalBlockInfo { get; set; }
    }

    public class GpsLocation
    {
        public double LatitudeDeg { get; set; }
        public double LongitudeDeg { get; set; }
        public string Address { get; set; }
        public string Floor { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Province { get; set; }
        public string Country { get; set; }
    }


    /// <summary>
    /// Root object that Ref.Get navigates. The first path segment is matched case-insensitively
    /// against the names of these public properties, and only members implementing IList, such as
    /// Devices, Channels, Scenes or the List-typed members, resolve.
    /// </summary>
    public class GWHub
    {
        public List<Rule> Rules { get; set; }
        public IList<HADevice> Devices { get; set; }
        public IList<Scene> Scenes { get; set; }
        public IList<SceneSequence> SceneSequences { get; set; }
        public IList<SupervisionView> SupervisionViews { get; set; }
        public IList<ObjModel.Timer> Timers { get; set; }
        public IList<FunctionChannel> Channels { get; set; }
        public string Country { get; set; }
        public DateTime CreationTime { get; set; }
        public string FWVersion { get; set; }
        public MACAddress Id { get; set; }
        public string InstallationIcon { get; set; }
        public string InstallationName { get; set; }
        public DateTime LastModified { get; set; }
        public GpsLocation Location { get; set; }
        public ZigbeeAddress ZigbeeAddress { get; set; }
        /// <summary>
        /// Settable only within this assembly.
        /// </summary>
        public string ZigbeeExtPanId { get; internal set; }
        /// <summary>
        /// Like ZigbeeExtPanId, these radio parameters can only be changed inside this assembly.
        /// </summary>
        public ushort ZigbeePanId { get; internal set; }
        public int ZigbeeRadioChannel { get; internal set; }
        public ZigbeeRole ZigbeeRole { get; set; }
        public IList<FunChnGroup> Groups { get; set; }
        public Configuration Configuration { get; set; }
        public IList<GreenPowerDevice> GreenPowerDevices { get; set; }
        public List<Security.Permission> Permissions { get; set; }
        /// <summary>
        /// The lowercase name still resolves through Ref.Get because matching ignores case.
        /// </summary>
        public List<ThermoProfile> thermoProfiles { get; set; }
    }

    public class GreenPowerSettings
    {
        public string GreenPowerName { get; set; }
        public string GpdDevice { get; set; }
        public string SecurityKey { get; set; }
        public int GPDeviceButtonNumber { get; set; }
        public GreenPowerControlledDevice[] GreenPowerControlledDevice { get; set; }
        public override bool Equals(object obj)
        {
            // Scalar fields compare directly. The controlled-device arrays are equal when they are
            // the same reference (both null included) or when both are non-null and SequenceEqual
            // matches them element by element through GreenPowerControlledDevice.Equals. If only
            // one of them is null, the settings differ.
            return obj is GreenPowerSettings other && GreenPowerName == other.GreenPowerName && GpdDevice == other.GpdDevice &&
                   SecurityKey == other.SecurityKey && GPDeviceButtonNumber == other.GPDeviceButtonNumber &&
                   (GreenPowerControlledDevice == other.GreenPowerControlledDevice || GreenPowerControlledDevice != null &&
                    other.GreenPowerControlledDevice != null && GreenPowerControlledDevice.SequenceEqual(other.GreenPowerControlledDevice));
        }
    }

    public class GreenPowerControlledDevice
    {
        public string Button { get; set; }
        public string ChannelId { get; set; }
        public string CommandName { get; set; }




        public override bool Equals(object obj)
        {

            // All three strings are compared ordinally with ==, and two null values count as
            // equal.
            return obj is GreenPowerControlledDevice other && this.ChannelId == other.ChannelId && this.CommandName == other.CommandName && this.Button == other.Button;
        }
    }

    /// <summary>
    /// Holds load-controller parameters, most of them as shared extended parameter elements, plus
    /// the list of monitored channels and the local relay flags.
    /// </summary>
    public class LoadcontrollerSettings
    {
        public GW_Models.Shared.ExtendedParameterElement ThresholdEnabled { get; set; }
        public GW_Models.Shared.ExtendedParameterElement ThresholdValue { get; set; }
        public GW_Models.Shared.ExtendedParameterElement Hysteresis { get; set; }
        public GW_Models.Shared.ExtendedParameterElement MaximumPeriodOverThreshold { get; set; }
        public GW_Models.Shared.ExtendedParameterElement LoadsSwitchOffRule { get; set; }
        public GW_Models.Shared.ExtendedParameterElement LoadsSwitchOnRule { get; set; }
        public GW_Models.Shared.ExtendedParameterElement ManualSwitchOffPriority { get; set; }
        public LoadcontrollerMonitoredChannel[] loadcontrollerMonitoredChannels { get; set; }
        public bool LocalRelayEnabled { get; set; }
        public GW_Models.Shared.ExtendedParameterElement LocalRelayLoadNominalConsumption { get; set; }
        public GW_Models.Shared.ExtendedParameterElement LocalRelayPriority { get; set; }

    } 

}
