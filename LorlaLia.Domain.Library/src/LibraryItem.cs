/*
 * Holds one library entry: its UID, the display item it wraps and a shortcut key. When flagged,
 * the entry is instead an "Add ..." prompt. The properties are plain fields that are hidden from
 * the debugger, and IconSource reads through to the display item. SetAddItemPrompt turns an entry
 * into a prompt in one step.
 */
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.InputItems.Interfaces;
using System.Diagnostics;
using System.Windows.Media;

namespace LorlaLia.Domain.Library
{
    public class LibraryItem : ILibraryItem
    {
        #region Private Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _UID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDisplayItem _DisplayItem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IAddItemPrompt _AddItemPrompt;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsAddItemPrompt;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private char _ShortCutKey;

        #endregion Private Fields

        #region Public Properties

        public string UID
        {
            get { return _UID; }
            set { _UID = value; }
        }

        public IDisplayItem DisplayItem
        {
            get { return _DisplayItem; }
            set { _DisplayItem = value; }
        }

        public IAddItemPrompt AddItemPrompt
        {
            get { return _AddItemPrompt; }
            set { _AddItemPrompt = value; }
        }

        /// <summary>
        /// Entries with this set to true are skipped when LibraryItemFactory counts items against
        /// the eight-item limit.
        /// </summary>
        public bool IsAddItemPrompt
        {
            get { return _IsAddItemPrompt; }
            set { _IsAddItemPrompt = value; }
        }

        /// <summary>
        /// Reads straight from DisplayItem, so DisplayItem must be set before the icon is bound;
        /// there is no fallback icon.
        /// </summary>
        public ImageSource IconSource
        {
            get { return DisplayItem.IconSource; }
        }

        public char ShortCutKey
        {
            get { return _ShortCutKey; }
            set { _ShortCutKey = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Builds a fresh display item from the prompt's own factory instead of taking one in, and
        /// names it "Add " plus the prompt name; for example, a prompt named "Board" shows as "Add
        /// Board". It also takes the prompt's shortcut key and sets the flag last, which marks the
        /// entry as a prompt rather than a stored item.
        /// </summary>
        public void SetAddItemPrompt(IAddItemPrompt addItemPrompt)
        {
            DisplayItem = addItemPrompt.JobInputItemDetails.JobInputItemFactory.Create();
            DisplayItem.Name = "Add " + addItemPrompt.Name;
            AddItemPrompt = addItemPrompt;
            ShortCutKey = addItemPrompt.JobInputItemDetails.ShortCutKey;
            IsAddItemPrompt = true;
        }

        #endregion Public Methods
    }
}
