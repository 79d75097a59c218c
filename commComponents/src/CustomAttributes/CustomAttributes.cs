using System;

namespace commComponents.CustomAttributes {
    /// <summary>
    /// Define UIComponent position in add component's menu. 
    /// Groups are separated by hard-coded horizontal line.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor |
        AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true)] //multiple usage allows one uicomponent to appear in multiple menu groups aka add - ui components and add - bricks
    public class UIComponentPriority : System.Attribute {
        /// <summary>
        /// Used as the secondary key within a group.
        /// </summary>
        private int _group;
        private int _priority;
        private bool _showInAddMenu;
        /// <summary>
        /// Stays 0 unless a constructor taking max_inst sets it.
        /// </summary>
        private int _max_instances = 0;
        private bool _showForBrickbox = false;

        /// <summary>
        /// Shown in the add menu, max_instances 0, and not shown for brickbox.
        /// </summary>
        public UIComponentPriority(int group, int priority) {
            _group = group;
            _priority = priority;
            _showInAddMenu = true;
            _max_instances = 0;
            _showForBrickbox = false;
        }

        //UIComponent will not be showed by default, but will be assigned to group
        public UIComponentPriority(int group, int priority, bool show) {
            _group = group;
            _priority = priority;
            _showInAddMenu = show;
            _max_instances = 0;
            _showForBrickbox = false;
        }

        //limit number of instances of UIComponent in one design
        public UIComponentPriority(int group, int priority, int max_inst) {
            _group = group;
            _priority = priority;
            _showInAddMenu = true;
            _max_instances = max_inst;
            _showForBrickbox = false;
        }

        /// <summary>
        /// Same as the show-only overload, but also sets brickbox visibility.
        /// </summary>
        public UIComponentPriority(int group, int priority, bool show, bool showBrickbox) {
            _group = group;
            _priority = priority;
            _showInAddMenu = show;
            _max_instances = 0;
            _showForBrickbox = showBrickbox;
        }

        /// <summary>
        /// Only overload that sets every field explicitly.
        /// </summary>
        public UIComponentPriority(int group, int priority, int max_inst, bool show, bool showBrickbox) {
            _group = group;
            _priority = priority;
            _showInAddMenu = show;
            _max_instances = max_inst;
            _showForBrickbox = showBrickbox;
        }

        public int group {
            get {
                return _group;
            }
        }

        public int priority {
            get {
                return _priority;
            }
        }

        public int max_instances {
            get {
                return _max_instances;
            }
        }

        public bool showInMenu {
            get {
                return _showInAddMenu;
            }
        }

        public bool showBrickbox {
            get {
                return _showForBrickbox;
            }
        }
    }

    /// <summary>
    /// Field-only marker with no data, so only its presence on an enum member matters.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class EnumIgnoreAttribute : System.Attribute 
    {
        public EnumIgnoreAttribute()
        {
        }
    }

    /// <summary>Marks a UI component class that is a widget (a trend-line product) rather than a page object.</summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class IsAWidget : System.Attribute
    {
    }
}
