/*
 * Binds a BEAM_SIZE property to menu check marks: Convert is true only when the enum's number
 * equals the converter parameter parsed as an integer, and ConvertBack returns the BEAM_SIZE whose
 * number is that parameter. Every cast or parse failure is swallowed, so Convert then yields false
 * and ConvertBack yields LARGE.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZoomControlWPF.Converters
{
 [ValueConversion(typeof(BEAM_SIZE), typeof(bool))]   
    public class BeamSizeToIsCheckedBeamMenu : IValueConverter 
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool IsChecked = false;
            try
            {
                if (parameter == null)
                    return false;

                
                // Example: value MEDIUM (1) with parameter "1" gives true; a null or non-BEAM_SIZE
                // value fails the unbox and is caught.
                if ((int)((BEAM_SIZE)value) == int.Parse(parameter.ToString()))
                    IsChecked = true;

            }
            catch (Exception )
            {

            }

            return IsChecked;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // The incoming checked state is ignored; only the parameter decides the result.
            BEAM_SIZE size = BEAM_SIZE.LARGE;
            try
            {

                if (parameter != null)
                {
                    int i = int.Parse(parameter.ToString());
                    size = (BEAM_SIZE)i;
                }

            }
            catch (Exception )
            {

            }
            return size;
        }

    }
}
