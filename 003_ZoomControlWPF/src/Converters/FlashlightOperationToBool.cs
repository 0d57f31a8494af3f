/*
 * Binds a FLASHLIGHT_OPERATION property to check states: Convert is true when the operation's
 * number equals the integer parsed from the converter parameter. ConvertBack ignores the checked
 * value and returns the operation numbered by the parameter. Failed casts or parses are swallowed,
 * giving false or MAXCONTRAST.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZoomControlWPF.Converters
{
 [ValueConversion(typeof(FLASHLIGHT_OPERATION), typeof(bool))]   
    public class FlashlightOperationToBool : IValueConverter 
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool IsChecked = false;
            try
            {
                if (parameter == null)
                    return false;

                
                // Example: value EMBOSS (2) with parameter "2" gives true; parameter "x" fails to
                // parse, so the result is false.
                if ((int)((FLASHLIGHT_OPERATION)value) == int.Parse(parameter.ToString()))
                    IsChecked = true;

            }
            catch (Exception )
            {

            }

            return IsChecked;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Returned unchanged when the parameter is null or unparsable.
            FLASHLIGHT_OPERATION operation = FLASHLIGHT_OPERATION.FLASHLIGHT_MAXCONTRAST;
            try
            {

                if (parameter != null)
                {
                    int i = int.Parse(parameter.ToString());
                    operation = (FLASHLIGHT_OPERATION)i;
                }

            }
            catch (Exception )
            {

            }
            return operation;
        }

    }
}
