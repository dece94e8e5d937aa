/*
 * Carries the result of a panel size replacement dialog: the size replacement wrappers to apply
 * and whether every item, not only the selected ones, is affected. Its backing fields are hidden
 * from the debugger, so the values appear only through the properties.
 */
using System.Collections.Generic;
using System.Diagnostics;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class ReplacePanelSizesResponse
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IEnumerable<ISizeReplacementWrapper> _sizeReplacementWrappers;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _replaceAll;

        /// <summary>
        /// As filled by ReplacePanelSizesDialog, this is an empty list, not null, when the dialog
        /// was not confirmed.
        /// </summary>
        public IEnumerable<ISizeReplacementWrapper> SizeReplacementWrappers { get { return _sizeReplacementWrappers; } set { _sizeReplacementWrappers = value; } }
        public bool ReplaceAll { get { return _replaceAll; } set { _replaceAll = value; } }
    }
}
