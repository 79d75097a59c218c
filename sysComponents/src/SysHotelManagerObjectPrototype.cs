/*
 * Common base for room elements and templates: a name shown in the grid, plus an index and a
 * template flag kept out of the grid, and an owner reference excluded from JSON.
 */
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using Newtonsoft.Json;
using sysComponents.Resources;
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace sysComponents
{
    public class SysHotelManagerObjectPrototype : GlobalizedObject
    {
        #region private vars
        /// <summary>
        /// JsonIgnore on both the field and the property keeps this owner back-reference out of
        /// JSON.
        /// </summary>
        [JsonIgnore]
        private Object _parent;

        private int _index;
        private string _name;
        /// <summary>
        /// Defaults to true, so a plain instance counts as a template element; SysHotelManagerLight
        /// resets it to false in its constructor.
        /// </summary>
        private bool _isPrototype = true;
        #endregion

        #region override properties
        [Browsable(false)]
        [IgnoreGridView]
        [JsonIgnore]
        public object parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(true)]
        [PropertyOrder(0)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        #endregion
        #region public properties
        [Browsable(false)]
        [ReadOnly(true)]
        [PropertyOrder(1)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [IgnoreGridView]
        [JsonIgnore]
        public bool isPrototype
        {
            get { return _isPrototype; }
            set { _isPrototype = value; }
        }
        #endregion
    }
}
