/*
 * Shared routed commands for the input piece list, each with localized display text and this class
 * as its owner. The commands hold no logic, so their handlers come from CommandBindings on the
 * elements that use them.
 */
using System.Windows.Input;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Commands
{
    /// <summary>
    /// Instances carry no state. The commands live in static properties that are created once, when
    /// the type initializes.
    /// </summary>
    public class InputItemCommands
    {
        public InputItemCommands()
        {
        }
        /// <summary>
        /// WPF matches routed commands by instance, not by name. Callers and bindings must
        /// therefore use these properties rather than build new commands with the same name.
        /// </summary>
        public static RoutedUICommand PiecesOptimizedRoutedCommand { get; } = new RoutedUICommand(Resources.OptimizationLayouts, "PiecesOptimized", typeof(InputItemCommands));
#region piece commands 
        public static RoutedUICommand PieceEditRoutedCommand { get; } = new RoutedUICommand(Resources.Edit, "Edit", typeof(InputItemCommands));

        public static RoutedUICommand PieceRemoveRoutedCommand { get; } = new RoutedUICommand(Resources.Delete, "PiecePreferences", typeof(InputItemCommands));

        public static RoutedUICommand PieceDuplicateRoutedCommand { get; } = new RoutedUICommand(Resources.Duplicate, "Duplicate", typeof(InputItemCommands));

        public static RoutedUICommand CreateLibraryItemRoutedCommand { get; } = new RoutedUICommand(Resources.AddToLibrary, "CreateStock", typeof(InputItemCommands));

        public static RoutedUICommand UpdateLibraryItemRoutedCommand { get; } = new RoutedUICommand(Resources.UpdateInLibrary, "UpdateStock", typeof(InputItemCommands));

        public static RoutedUICommand PieceGroupRoutedCommand { get; } = new RoutedUICommand(Resources.Group, "PiecesGroup", typeof(InputItemCommands));

        public static RoutedUICommand PieceUnGroupRoutedCommand { get; } = new RoutedUICommand(Resources.Ungroup, "PiecesGroup", typeof(InputItemCommands));

        public static RoutedUICommand MoveOutOfGroupRoutedCommand { get; } = new RoutedUICommand(Resources.MoveOut, "MoveOutOfGroup", typeof(InputItemCommands));

        public static RoutedUICommand MoveUpRoutedCommand { get; } = new RoutedUICommand(Resources.MoveUp, "MoveItemUp", typeof(InputItemCommands));

        public static RoutedUICommand MoveDownRoutedCommand { get; } = new RoutedUICommand(Resources.MoveDown, "MoveItemDown", typeof(InputItemCommands));
#endregion
	}
}
