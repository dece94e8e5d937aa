/*
 * Defines the shared WPF routed commands for pieces: edit, remove, duplicate, group, ungroup, move
 * out of a group, move up or down, add to a library, and open optimized results. Each command is
 * built once in a static field and exposed through a read-only static property, so XAML and
 * code-behind refer to the same instance. The commands carry no logic and act only where a
 * CommandBinding for them sits on the routed path.
 */
namespace LorlaLia.Commands
{
    using System.Windows.Input;
    
    public class PieceCommands
    {
        /// <summary>
        /// Every member is static, so an instance adds nothing and creating one does not recreate
        /// the commands.
        /// </summary>
        public PieceCommands()
        {
        }

        /// <summary>
        /// The arguments are the display text, the command name and the owner type; a menu item
        /// bound to the command with no header of its own shows the text, such as Edit.
        /// </summary>
        private static readonly RoutedUICommand _PieceEditRoutedCommand = new RoutedUICommand("Edit", "PieceEdit", typeof(PieceCommands));

        private static readonly RoutedUICommand _PieceRemoveRoutedCommand = new RoutedUICommand("Remove", "PieceRemove", typeof(PieceCommands));

        private static readonly RoutedUICommand _PieceDuplicateRoutedCommand = new RoutedUICommand("Duplicate", "PieceDuplicate", typeof(PieceCommands));

        private static readonly RoutedUICommand _PieceGroupRoutedCommand = new RoutedUICommand("Group", "PieceGroup", typeof(PieceCommands));

        private static readonly RoutedUICommand _AddToLibraryRoutedCommand = new RoutedUICommand("Add", "PieceAddToLibrary", typeof(PieceCommands));

        private static readonly RoutedUICommand _PieceUnGroupRoutedCommand = new RoutedUICommand("UnGroup", "PieceGroup", typeof(PieceCommands));

        private static readonly RoutedUICommand _PiecesOptimizedRoutedCommand = new RoutedUICommand("OptimizedResults", "OpimizedResults", typeof(PieceCommands));
        
        private static readonly RoutedUICommand _moveOutOfGroupRoutedCommand = new RoutedUICommand("MoveOutOfGroup", "PieceMoveOutOfGroup", typeof(PieceCommands));

        private static readonly RoutedUICommand _moveUpRoutedCommand = new RoutedUICommand("MoveUp", "PieceMoveUp", typeof(PieceCommands));
        
        private static readonly RoutedUICommand _moveDownRoutedCommand = new RoutedUICommand("MoveDown", "PieceMoveDown", typeof(PieceCommands));

        /// <summary>
        /// The getters hand back the same field instances, so bindings and handlers that compare
        /// commands by reference match across the application.
        /// </summary>
        public static RoutedUICommand PiecesOptimizedRoutedCommand
        { 
            get { return _PiecesOptimizedRoutedCommand; } 
        }

        public static RoutedUICommand PieceEditRoutedCommand
        {
            get { return _PieceEditRoutedCommand; }
        }

        public static RoutedUICommand PieceRemoveRoutedCommand
        {
            get { return _PieceRemoveRoutedCommand; }
        }

        public static RoutedUICommand PieceDuplicateRoutedCommand
        {
            get { return _PieceDuplicateRoutedCommand; }
        }

        public static RoutedUICommand PieceGroupRoutedCommand
        {
            get { return _PieceGroupRoutedCommand; }
        }

        public static RoutedUICommand AddToLibraryRoutedCommand
        {
            get { return _AddToLibraryRoutedCommand; }
        }

        public static RoutedUICommand PieceUnGroupRoutedCommand
        {
            get { return _PieceUnGroupRoutedCommand; }
        }

        public static RoutedUICommand MoveOutOfGroupRoutedCommand
        {
            get { return _moveOutOfGroupRoutedCommand; }
        }

        public static RoutedUICommand MoveUpRoutedCommand
        {
            get { return _moveUpRoutedCommand; }
        }

        public static RoutedUICommand MoveDownRoutedCommand
        {
            get { return _moveDownRoutedCommand; }
        }
    }
}
