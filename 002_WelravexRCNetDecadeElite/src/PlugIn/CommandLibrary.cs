/*
 * Holds the set of WPF routed UI commands the plug-in exposes: editing the method, opening
 * controls, auto-zeroing each of four cells, setting a marker, switching each cell on or off and
 * moving the valve to inject or load. The static constructor builds every command once from a
 * display text and a name, both taken from the private string fields, with CommandLibrary as owner
 * type. Because the properties only have getters, those instances are the ones every binding and
 * handler shares for the lifetime of the process.
 */
using System.Windows.Input;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    /// <summary>
    /// Class with command registrations
    /// </summary>
    public static class CommandLibrary
    {
        /// <summary>
        /// Each command uses a pair of fields: the name identifies the command, and the text is
        /// what menus and buttons bound to it display.
        /// </summary>
        private static string commandEditMethodName = "EditMethod";
        private static string commandEditMethodText = "Edit Method...";
        private static string commandControlName = "Control";
        private static string commandControlsText = "Controls...";
        /// <summary>
        /// Auto-zero names and texts are numbered 1 to 4, one per cell, matching the four
        /// CommandAutoZero properties.
        /// </summary>
        private static string autoZero1CommandName = "AutoZero1";
        private static string autoZero2CommandName = "AutoZero2";
        private static string autoZero3CommandName = "AutoZero3";
        private static string autoZero4CommandName = "AutoZero4";
        private static string autoZero1Text = "Autozero cell 1";
        private static string autoZero2Text = "Autozero cell 2";
        private static string autoZero3Text = "Autozero cell 3";
        private static string autoZero4Text = "Autozero cell 4";
        private static string commandMarkerName = "Marker";
        private static string commandMarkerText = "Marker";
        /// <summary>
        /// Cell switching uses separate On and Off commands rather than one toggle, so eight
        /// commands cover four cells.
        /// </summary>
        private static string commandCell1OnName = "Cell1On";
        private static string commandCell1OffName = "Cell1Off";
        private static string commandCell2OnName = "Cell2On";
        private static string commandCell2OffName = "Cell2Off";
        private static string commandCell3OnName = "Cell3On";
        private static string commandCell3OffName = "Cell3Off";
        private static string commandCell4OnName = "Cell4On";
        private static string commandCell4OffName = "Cell4Off";
        private static string commandCell1OnText = "Switch cell 1 On";
        private static string commandCell1OffText = "Switch cell 1 Off";
        private static string commandCell2OnText = "Switch cell 2 On";
        private static string commandCell2OffText = "Switch cell 2 Off";
        private static string commandCell3OnText = "Switch cell 3 On";
        private static string commandCell3OffText = "Switch cell 3 Off";
        private static string commandCell4OnText = "Switch cell 4 On";
        private static string commandCell4OffText = "Switch cell 4 Off";
        /// <summary>
        /// The valve has two commands, one for each target position.
        /// </summary>
        private static string commandValveInjectName = "ValveInject";
        private static string commandValveLoadName = "ValveLoad";
        private static string commandValveInjectText = "Valve to Inject";
        private static string commandValveLoadText = "Valve to Load";

        /// <summary>
        /// The static constructor runs before the first access to any member, so the getter-only
        /// properties are never read as null; the string fields are read only here, so editing one
        /// only changes the command built from it.
        /// </summary>
        static CommandLibrary()
        {            
            // RoutedUICommand takes the text first, then the name, then the owner type; swapping
            // the first two would show the internal name in the UI.
            CommandEditMethod = new RoutedUICommand(commandEditMethodText, commandEditMethodName, typeof(CommandLibrary));
            CommandControls = new RoutedUICommand(commandControlsText, commandControlName, typeof(CommandLibrary));
            CommandAutoZero1 = new RoutedUICommand(autoZero1Text, autoZero1CommandName, typeof(CommandLibrary));
            CommandAutoZero2 = new RoutedUICommand(autoZero2Text, autoZero2CommandName, typeof(CommandLibrary));
            CommandAutoZero3 = new RoutedUICommand(autoZero3Text, autoZero3CommandName, typeof(CommandLibrary));
            CommandAutoZero4 = new RoutedUICommand(autoZero4Text, autoZero4CommandName, typeof(CommandLibrary));
            CommandMarker = new RoutedUICommand(commandMarkerText, commandMarkerName, typeof(CommandLibrary));
            CommandCell1On = new RoutedUICommand(commandCell1OnText, commandCell1OnName, typeof(CommandLibrary));
            CommandCell1Off = new RoutedUICommand(commandCell1OffText, commandCell1OffName, typeof(CommandLibrary));
            CommandCell2On = new RoutedUICommand(commandCell2OnText, commandCell2OnName, typeof(CommandLibrary));
            CommandCell2Off = new RoutedUICommand(commandCell2OffText, commandCell2OffName, typeof(CommandLibrary));
            CommandCell3On = new RoutedUICommand(commandCell3OnText, commandCell3OnName, typeof(CommandLibrary));
            CommandCell3Off = new RoutedUICommand(commandCell3OffText, commandCell3OffName, typeof(CommandLibrary));
            CommandCell4On = new RoutedUICommand(commandCell4OnText, commandCell4OnName, typeof(CommandLibrary));
            CommandCell4Off = new RoutedUICommand(commandCell4OffText, commandCell4OffName, typeof(CommandLibrary));
            CommandValveInject = new RoutedUICommand(commandValveInjectText, commandValveInjectName, typeof(CommandLibrary));
            CommandValveLoad = new RoutedUICommand(commandValveLoadText, commandValveLoadName, typeof(CommandLibrary));
        }                

        /// <summary>
        /// Getter-only static properties can be assigned only in the static constructor, which
        /// keeps one shared instance per command.
        /// </summary>
        public static RoutedUICommand CommandEditMethod { get; }

        public static RoutedUICommand CommandControls { get; }

        public static RoutedUICommand CommandAutoZero1 { get; }

        public static RoutedUICommand CommandAutoZero2 { get; }

        public static RoutedUICommand CommandAutoZero3 { get; }

        public static RoutedUICommand CommandAutoZero4 { get; }

        public static RoutedUICommand CommandMarker { get; }

        /// <summary>
        /// The On commands are declared before the Off ones here, while the constructor builds them
        /// in on/off pairs; the order has no effect on behaviour.
        /// </summary>
        public static RoutedUICommand CommandCell1On { get; }

        public static RoutedUICommand CommandCell2On { get; }

        public static RoutedUICommand CommandCell3On { get; }

        public static RoutedUICommand CommandCell4On { get; }

        public static RoutedUICommand CommandCell1Off { get; }

        public static RoutedUICommand CommandCell2Off { get; }

        public static RoutedUICommand CommandCell3Off { get; }

        public static RoutedUICommand CommandCell4Off { get; }

        public static RoutedUICommand CommandValveInject { get; }

        public static RoutedUICommand CommandValveLoad { get; }
    }
}
