/*
 * Holds five RoutedCommand instances as static fields so that bindings and invokers anywhere in
 * the app refer to the same objects; a command is matched by that instance.
 */
using System.Windows.Input;

namespace ZoomControlWPF
{
    public static class CustomCommands
    {
        public static RoutedCommand customMouseModeCommand = new RoutedCommand();
        public static RoutedCommand customSkyWriterCommand = new RoutedCommand();
        public static RoutedCommand customXmlParamsCommand = new RoutedCommand();
        public static RoutedCommand customCurrentUserTaskCommand = new RoutedCommand();
        public static RoutedCommand customEditUsersCommand = new RoutedCommand();
    }
}
