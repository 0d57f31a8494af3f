/*
 * Computes a flashlight beam diameter from four bound values: a BEAM_SIZE, two screen dimensions
 * and a scale factor. The beam size picks a base diameter, which is scaled by the square root of
 * the screen area divided by 4099200 and then divided by the scale factor. Any cast failure leaves
 * the default of 500.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZoomControlWPF.Converters
{
    public class CalculateFlashlightBeamSize : IMultiValueConverter 
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double beamSize = 500;
            try
            {
                // values must be boxed doubles (except values[0]) in the order beam size,
                // dimension, dimension, scale; a boxed int fails the unbox and the result stays
                // 500.
                double scaleFactor = (double)values[3];
                double screenArea = ((double)values[1] * (double)values[2]);
                // Example: area 4099200 with scale 1 gives 1; area four times larger gives 2. A
                // scale of 0 throws nothing and makes the result infinite.
                double diagFactor = Math.Sqrt(screenArea / 4099200.0D) / scaleFactor;
                switch ((BEAM_SIZE)values[0])
                {
                    case BEAM_SIZE.SMALL:
                        {
                            beamSize = 292D;
                            break;
                        }

                    case BEAM_SIZE.MEDIUM:
                        {
                            beamSize = 389D;
                            break;
                        }

                    case BEAM_SIZE.LARGE:
                        {
                            beamSize = 500D;
                            break;
                        }

                    case BEAM_SIZE.EXTRALARGE:
                        {
                            beamSize = 700D;
                            break;
                        }

                }
                // Example: LARGE (500) with a factor of 2 returns 1000.
                beamSize = beamSize * diagFactor;
            }
            catch (Exception )
            { }

            return beamSize;

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }


    }
}
