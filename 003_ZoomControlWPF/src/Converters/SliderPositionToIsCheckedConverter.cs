/*
 * Marks a radio-style control checked when an integer position equals the converter parameter;
 * ConvertBack returns the parameter's integer, so checking that control sets the position.
 * Failures are swallowed, giving false or 2.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZoomControlWPF.Converters
{
 [ValueConversion(typeof(int), typeof(bool))]   
    public class SliderPositionToIsCheckedConverter : IValueConverter 
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool IsChecked = false;
            try
            {
                if (parameter == null)
                    return false;

                // The value must be a boxed int; a boxed double fails the unbox and yields false.
                if ((int)value == int.Parse(parameter.ToString()))
                    IsChecked = true;

            }
            catch (Exception )
            {

            }

            return IsChecked;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Default when the parameter is null or not an integer.
            int sldrPosition = 2;
            try
            {

                if (parameter != null)
                {
                    sldrPosition = int.Parse(parameter.ToString());
                }

            }
            catch (Exception )
            {

            }
            return sldrPosition;
        }

    }
}
