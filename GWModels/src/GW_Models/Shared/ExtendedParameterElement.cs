/*
 * Pairs a parameter descriptor with the value currently set for it.
 */
using GW_Translator.ModelDescriptors;

namespace GW_Models.Shared
{
    public class ExtendedParameterElement
    {
        public ParameterElement ParameterElement { get; set; }
        public object ActualValue { get; set; }


    }
}
