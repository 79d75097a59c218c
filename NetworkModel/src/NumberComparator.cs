using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace NetworkModel
{
    /// <summary>
    /// returns True if the value is greater than Operand.
    /// </summary>
    public class NumberComparator : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Operand is the fixed threshold that Convert compares against.
        /// </summary>
        public NumberComparator(double opnd)
        {
            Operand = opnd;
        }

        protected double Operand { get; set; }

        /// <summary>
        /// Returning itself lets XAML use the converter inline as a markup extension, with no
        /// resource declaration.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Converts the value 
        /// </summary>
        /// <param name="value">object being evaluated in the comparison</param>
        /// <param name="targetType">specifies the data type to be returned. Will always be type bool</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>returns true if value is greater than the condition passed into the class
        /// otherwise returns false.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The comparison is strictly greater, so a value equal to Operand gives false. A null
            // value converts to 0 before comparing.
            return System.Convert.ToDouble(value) > Operand;
        }


        /// <summary>
        /// part of the IValueConverter interface but not used
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
