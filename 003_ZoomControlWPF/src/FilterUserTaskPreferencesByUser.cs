/*
 * Filters a list of user task preferences down to those that belong to one user, for a WPF
 * multi-value binding. Convert expects the preference list first and the user second. Any other
 * shape or a null yields null, and so does an exception. The result comes from Where, so the
 * filter runs each time the binding enumerates it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

using ZoomControlWPF.BeltavikUsers;

namespace ZoomControlWPF
{
    public class FilterUserTaskPreferencesByUser : IMultiValueConverter
    {
        public object Convert ( object[] values, Type targetType, object parameter, CultureInfo culture )
        {
            // A values array with fewer than two entries throws on the index and is swallowed
            // here, giving null.
            try
            {
                // passed values: 0 - the user tasks, 1 - the user object

                if ( values[0] is IList<UserTaskPreference> )
                {
                    var taskPrefs = values[0] as IList<UserTaskPreference>;
                    var user = values[1] as User;

                    if ( taskPrefs != null && user != null )
                    {
                        // fetch only the preferences where the user id matches.
                        return taskPrefs.Where ( p => p.User == user );
                    }
                }
            }

            catch ( Exception )
            {
                // Ignore
            }

            return null;
        }

        public object[] ConvertBack ( object value, Type[] targetTypes, object parameter, CultureInfo culture )
        {
            // One-way only: the binding cannot write a filtered result back.
            throw new NotSupportedException ();
        }
    }
}
