/*
 * Decides, for one UIflashObj or an array of them, whether a value may be converted from text or
 * for display, and in runtime view shows a parameter key as its value. Conversion from text is
 * refused when the object, or any selected object, belongs to a UIGroup in runtime view. A
 * multi-selection is shown only when all its objects share the same Etichetta. ConvertTo finds the
 * owning group and passes the text to GetValue.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace UIComponents.UIGroups
{
    public class ParameterConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // A single object blocks conversion only when the group lookup succeeds and that group
            // is in runtime view; objects without a group stay convertible.
            if (context.Instance is UIflashObj)
            {
                object uiGroup;
                if ((context.Instance as UIflashObj).TryGetOwnGroup(out uiGroup) 
                        && (uiGroup as UIGroup).RuntimeView)
                    return false;
            }
            else if (context.Instance is UIflashObj[])
            {
                // One grouped object in runtime view among the selection blocks conversion for the
                // whole selection.
                if ((context.Instance as UIflashObj[]).Any(o =>
                {
                    object uiGroup;
                    return o.TryGetOwnGroup(out uiGroup) && (uiGroup as UIGroup).RuntimeView;
                }))
                    return false;
            }
            
            return true;
        }
        
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Incoming values are kept as strings; nothing is parsed or checked here.
            return value.ToString();
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context.Instance is UIflashObj[])
            {
                var selectedUIflashObjs = context.Instance as UIflashObj[];
                // A selection converts only when every object has the first one's Etichetta: three
                // objects with the same label pass, and one different label fails. An empty array
                // never converts.
                if (selectedUIflashObjs.Length != 0)
                {
                    var firstItemLabel = selectedUIflashObjs.ElementAtOrDefault(0).Etichetta;
                    return selectedUIflashObjs.All(o => o.Etichetta == firstItemLabel);
                }
                return false;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (context.Instance is UIflashObj)
            {
                // Only a single object with an owning group gets key substitution, and a null
                // value becomes an empty string before the lookup. Arrays pass through unchanged.
                if ((context.Instance as UIflashObj).TryGetOwnGroup(out var ownGroup))
                    value = GetValue(value == null ? string.Empty : value.ToString(), ownGroup as UIGroup);
                return value;
            }
            
            return value;
        }

        /// <summary>
        /// Restiuisce il valore corretto in caso fosse una chiave parametro
        /// </summary>
        /// <returns>
        ///     string della chiave se presente altrimenti il valore
        /// </returns>
        private string GetValue(string currentValue, UIGroup uiGroup)
        {
            // SubstituteKeyWithValues restituisce il valore se non esiste una chiave oppure il valore della chiave
            if (uiGroup.RuntimeView && uiGroup.SubstituteKeyWithValues(currentValue, out var returnedValue))
                return returnedValue;
            // Outside runtime view, or when SubstituteKeyWithValues returns false, the text is
            // returned unchanged.
            return currentValue;
        }
    }
}
