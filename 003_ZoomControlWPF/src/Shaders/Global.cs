using System;

namespace ZoomControlWPF.Shaders
{
    /// <summary>
    /// Helpers shared by the shader effects and the other users of this assembly's resources.
    /// </summary>
    internal static class Global
    {
        /// <summary>
        /// Makes a pack URI for a file compiled into this assembly as a Resource, for example
        /// "Shaders/Colorize.ps" gives pack://application:,,,/ZoomControlWPF;component/Shaders/Colorize.ps.
        /// </summary>
        public static Uri MakePackUri(string relativeFile)
        {
            string assemblyShortName = typeof(Global).Assembly.GetName().Name;
            return new Uri("pack://application:,,,/" + assemblyShortName + ";component/" + relativeFile);
        }
    }
}
