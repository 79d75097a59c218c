/*
 * Supplies the address books of a SysComp as the drop-down values of a property, and maps an entry
 * to and from its name. GetStandardValuesSupported finds a SysGenericObj for the edited instance,
 * either directly or through a parent property. It then calls that object's public searchObjByType
 * delegate and stores the first returned SysComp's address_book in m_list. GetStandardValues and
 * ConvertFrom only read m_list, so they rely on GetStandardValuesSupported having filled it first.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using commComponents;

namespace sysComponents
{
    public class SysAddressBookConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Set only when a searchObjByType delegate is found. It is null until then, and a later
        /// lookup that finds no delegate leaves it unchanged.
        /// </summary>
        private List<SysAddressBook> m_list;

        /// <summary>
        /// Returning false stops the grid from expanding an address book into sub-properties, even
        /// though the base converter is expandable.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Only the direct base type is compared. A class two levels below SysGenericObj goes
            // to the next test, or reaches return true with m_list untouched.
            if (context.Instance.GetType().BaseType == typeof(SysGenericObj))
            {
                object _obj = context.Instance;
                FieldInfo _field_search_type = _obj.GetType().BaseType.GetField("searchObjByType");

                if (_field_search_type != null)
                {
                    d_searchObjByType _search_delegate = (d_searchObjByType)_field_search_type.GetValue(_obj);
                    if (_search_delegate != null)
                    {
                        commComponents.d_searchObjByType _list = _search_delegate;
                        // The delegate is asked for SysComp objects, and element 0 of the result
                        // is taken as the one SysComp whose address_book supplies the values.
                        SysComp _comp = (SysComp)_list.Invoke(typeof(SysComp), true)[0];
                        m_list = _comp.address_book;
                    }
                }
            }
            else if (context.Instance.GetType().BaseType == typeof(commComponents.GenericComponent) ||
                    context.Instance.GetType().BaseType == typeof(commComponents.GlobalizedPropertyGrid.GlobalizedObject) ||
                    context.Instance.GetType().BaseType == typeof(commComponents.GlobalizedPropertyGrid.CollectibleObject))
            {
                object _obj = context.Instance;
                // Caps the walk at ten passes, and hitting the cap returns false so no drop-down
                // is offered. _obj moves only to a parent that is a SysGenericObj subclass, so a
                // parent of another type is not followed and the loop repeats on the same object
                // until the cap.
                int safety = 0;
                do
                {
                    if (safety >= 10)
                        return false;
                    PropertyInfo _parent_prop = _obj.GetType().GetProperty("parent");
                    if (_parent_prop != null)
                    {
                        object _o = _parent_prop.GetValue(_obj, null);
                        if (_o.GetType().IsSubclassOf(typeof(SysGenericObj)))
                            _obj = _o;
                    }
                    safety++;
                }
                while (!_obj.GetType().IsSubclassOf(typeof(SysGenericObj)));

                FieldInfo _field_search_type = _obj.GetType().BaseType.GetField("searchObjByType");

                if (_field_search_type != null)
                {
                    d_searchObjByType _search_delegate = (d_searchObjByType)_field_search_type.GetValue(_obj);
                    if (_search_delegate != null)
                    {
                        commComponents.d_searchObjByType _list = _search_delegate;
                        SysComp _comp = (SysComp)_list.Invoke(typeof(SysComp), true)[0];
                        m_list = _comp.address_book;
                    }
                    else
                    {
                        // If the found object holds no delegate, the same field is read from its
                        // own parent. m_list changes only if that delegate is non-null.
                        PropertyInfo _parent_prop = _obj.GetType().GetProperty("parent");
                        if (_parent_prop != null)
                        {
                            object _o = _parent_prop.GetValue(_obj, null);
                            if (_o != null)
                                _search_delegate = (d_searchObjByType)_field_search_type.GetValue(_o);
                            if (_search_delegate != null)
                            {
                                commComponents.d_searchObjByType _list = _search_delegate;
                                SysComp _comp = (SysComp)_list.Invoke(typeof(SysComp), true)[0];
                                m_list = _comp.address_book;
                            }
                        }
                    }
                }
            }
            // True is returned even when no list was found, so GetStandardValues still wraps
            // whatever m_list currently holds.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {

            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {

            if (value != null && destinationType == typeof(string))
            {
                if (value.GetType() == typeof(SysAddressBook))
                {
                    SysAddressBook addressbook = (SysAddressBook)value;
                    return addressbook.name;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }


        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    // An empty string returns null and so clears the selection. Otherwise the
                    // first address book whose name equals the text wins, and an unmatched name
                    // falls through to the base conversion.
                    if (value.ToString().Length > 0)
                    {
                        foreach (object _obj in m_list)
                        {
                            if (((SysAddressBook)_obj).name == value.ToString())
                                return _obj;
                        }
                    }
                    else
                        return null;
                }
                catch
                {
                    // Any exception during the lookup, such as an m_list item that is not a
                    // SysAddressBook, is replaced by this ArgumentException.
                    throw new ArgumentException("Can not convert '" + (string)value);
                }

            }
            return base.ConvertFrom(context, culture, value);
        }

    }
}
