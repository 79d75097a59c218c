/*
 * Tree of supervision layout data: a view holds zones, each zone holds rooms, and each room holds
 * elements bound to function channels. Every class here carries SupervisionClass, and zones, rooms
 * and elements each have nullable X, Y, W and H layout values. Only Room defines value equality,
 * by its integer Id.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using Zenbeto.HappyHome20.Attributes;
    using System;
    using System.Collections.Generic;
    using Zenbeto.HappyHome20.ObjModel.Channels;

    [SupervisionClass]
    public class SupervisionView
    {
        /// <summary>
        /// Ref wrappers point at the hub and data logger objects through a Path and Obj rather than
        /// embedding them, as ZigbeeEndpoint.CreateRef builds such references.
        /// </summary>
        public Ref<GWHub> ContainingHub { get; set; }

        public List<Ref<DataLogger>> DataLoggers { get; set; }

        public string Id { get; set; }

        public string AssociatedRole { get; set; }

        /// <summary>
        /// The CanCreate flags are plain per-view booleans; nothing in this file reads or enforces
        /// them.
        /// </summary>
        public bool CanCreateSceneSequences { get; set; }

        public bool CanCreateTimers { get; set; }

        public bool CanCreateLogics { get; set; }

        public bool CanCreateLoadControllers { get; set; }

        public bool CanCreateIrrigationCycle { get; set; }

        public string ViewName { get; set; }
        public string ViewIcon { get; set; }

        public string ZonesImage { get; set; }

        public IList<Zone> Zones { get; set; }
    }

    [SupervisionClass]
    public class Zone
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public string RoomsImage { get; set; }
        public int? X { get; set; }
        public int? Y { get; set; }
        public int? W { get; set; }
        public int? H { get; set; }

        public IList<Room> Rooms { get; set; }
    }

    [SupervisionClass]
    public class Room
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public string Type { get; set; }
        public string PlantImage { get; set; }
        public int? X { get; set; }
        public int? Y { get; set; }
        public int? W { get; set; }
        public int? H { get; set; }

        public IList<Element> Elements { get; set; }

        /// <summary>
        /// Rooms compare equal when their Ids match, even if their names, images or elements
        /// differ. The hash adds a constant to the Id hash, so it follows the same rule.
        /// </summary>
        public override bool Equals(object obj)
        {
            Room other = obj as Room;
            return other != null && this.Id == other.Id;
        }

        public override int GetHashCode()
        {
            return 2108858624 + this.Id.GetHashCode();
        }
    }

    [SupervisionClass]
    public class Element
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }

        /// <summary>
        /// Both per-function-view flags default to false when not set.
        /// </summary>
        public bool IsInstanceEligibleForPerFunctionView { get; set; } = false;

        public bool IsFunctionViewOnly { get; set; } = false;

        /// <summary>
        /// Widget is nullable, so an element may have no widget type at all.
        /// </summary>
        public WidgetType? Widget { get; set; }
        public string Unit { get; set; }
        public string Description { get; set; }
        public Dictionary<string, object> Settings { get; set; }
        public Ref<FunctionChannel> Channel { get; set; }
        public List<ActuationModes> InteractionModes { get; set; }

        /// <summary>
        /// Only for  devices with more than one channels. Used to select the right channel based on the chosen interaction mode
        /// </summary>
        public List<Ref<FunctionChannel>> AssociatedChannelPerInteractionMode { get; set; }
        /// <summary>
        /// Indicates whether the element can be controlled by supervision (e.g: show button .. Column actuator with read-only state can NOT be written => Can NOT be controlled)
        /// </summary>
        public bool CanWrite { get; set; }

        /// <summary>
        /// Indicates whether the element can be edited by supervision (e.g: show a pencil) 
        /// </summary>
        public bool CanEdit { get; set; }
        
        public int? X { get; set; }
        public int? Y { get; set; }
        public int? W { get; set; }
        public int? H { get; set; }
    }
}
