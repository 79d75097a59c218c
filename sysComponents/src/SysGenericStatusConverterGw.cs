using System;
using System.ComponentModel;
using System.Collections.Generic;
using commComponents;

using System.Globalization;

namespace sysComponents
{
    /// <summary>
    /// Property-grid converter between a GenericStatusDesc and its description text. Converting
    /// back searches every status in commonDefs.statusDescs, so descriptions must be unique for a
    /// round trip to return the same object.
    /// </summary>
    public class SysGenericStatusConverterGw : ExpandableObjectConverter
    {

        //
        // Riepilogo:
        //     Restituisce se questo oggetto supporta un elenco standard di valori che può
        //     essere sottoposto a picking dall'elenco a discesa.
        //
        // Parametri:
        //   context:
        //     Oggetto contesto del formato.
        //
        // Restituisce:
        //     true se GetStandardValues deve essere chiamato per riavere un elenco standard
        //     di valori; in caso contrario false.
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Returns false so the grid shows the status as one text value and does not expand its
        /// fields, as the base class would.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        //
        // Riepilogo:
        //     Restituisce una raccolta di valori standard per il tipo di dati cui questo convertitore
        //     è collegato.
        //
        // Parametri:
        //   context:
        //     Oggetto contesto del formato.
        //
        // Restituisce:
        //     Una System.ComponentModel.TypeConverter.StandardValuesCollection che contiene
        //     uno standard di valori ordinati per il tipo di dati. Il valore predefinito è
        //     un null riferimento (Nothing in Visual Basic).
        //
        // Eccezioni:
        //   System.ArgumentNullException:
        //     Il parametro context è null.
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<GenericStatusDesc> states = new List<GenericStatusDesc>();
            foreach (Dictionary<int, GenericStatusDesc> commType in commonDefs.statusDescs.Values)
                states.AddRange(commType.Values);
            return new StandardValuesCollection(states);
        }

        //
        // Riepilogo:
        //     Restituisce se questo convertitore può convertire l'oggetto nel tipo di destinazione
        //     specificato utilizzando il contesto specificato.
        //
        // Parametri:
        //   context:
        //     Oggetto contesto del formato.
        //
        //   destinationType:
        //     Il tipo da convertire nel quale.
        //
        // Restituisce:
        //     true se questo convertitore può eseguire la conversione; in caso contrario false.
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        //
        // Riepilogo:
        //     Converte l'oggetto specificato in un tipo di destinazione specificato utilizzando
        //     il contesto e le informazioni di impostazioni cultura specificati.
        //
        // Parametri:
        //   context:
        //     Oggetto contesto del formato.
        //
        //   culture:
        //     Informazioni sulle impostazioni cultura MyGenericStatusConverter.
        //
        //   value:
        //     MyGenericStatusConverter da convertire.
        //
        //   destinationType:
        //     Il tipo a cui convertire il valore.
        //
        // Restituisce:
        //     Il valore impostato sull'oggetto convertito.
        //
        // Eccezioni:
        //   System.ArgumentNullException:
        //     Il parametro destinationType è null.
        //
        //   System.NotSupportedException:
        //     La conversione non può essere effettuata.
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only an exact GenericStatusDesc becomes its description. A derived type or null
            // falls through to the base conversion.
            if ((value != null) && (destinationType == typeof(string)) && (value.GetType() == typeof(GenericStatusDesc)))
            {
                return ((GenericStatusDesc)value).description;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        //
        // Riepilogo:
        //     Restituisce se questo convertitore può convertire un tipo di oggetto specificato
        //     in un tipo di dati nativo dei tipi di dati.
        //
        // Parametri:
        //   context:
        //     Oggetto contesto del formato.
        //
        //   sourceType:
        //     Un oggetto Type che rappresenta il tipo da convertire in una proprietà.
        //
        // Restituisce:
        //     true se questo convertitore può eseguire la conversione; in caso contrario false.
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        //
        // Riepilogo:
        //     Converte il tipo di dati fornito nel nuovo tipo.
        //
        // Parametri:
        //   context:
        //     Oggetto contesto del formato.
        //
        //   culture:
        //     Informazioni sulle impostazioni cultura MyGenericStatusConverter.
        //
        //   value:
        //     MyGenericStatusConverter da convertire.
        //
        // Restituisce:
        //     Un Object che rappresenta il tipo convertito.
        //
        // Eccezioni:
        //   System.NotSupportedException:
        //     La conversione non può essere effettuata.
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // prova con le descrizioni degli stati
                try
                {
                    // An empty string skips the search. The first status whose description matches
                    // exactly, case included, is returned. With duplicate descriptions the result
                    // depends on dictionary enumeration order.
                    if (value.ToString().Length > 0)
                        foreach (Dictionary<int, GenericStatusDesc> commType in commonDefs.statusDescs.Values)
                            foreach (GenericStatusDesc state in commType.Values)
                                if (state.description == value.ToString())
                                    return state;

                    // Unmatched or empty text goes to the base converter, which cannot convert a
                    // string. The catch below reports that, like any other failure, as
                    // ArgumentException.
                    return base.ConvertFrom(context, culture, value);
                }
                catch
                {
                    throw new ArgumentException("Can not convert '" + (string)value);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

    }
}
