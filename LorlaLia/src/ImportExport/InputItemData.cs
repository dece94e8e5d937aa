/*
 * Collects display items in the order they are added and exposes them two ways. Items returns the
 * stored list itself. JobItems builds a grouping tree from the current list and returns the items
 * that the tree reports as non-parents.
 */
#region Using Directives

using System.Collections.Generic;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces.Clipboard;
using Microsoft.Practices.Prism;

#endregion

namespace LorlaLia.ImportExport
{
    #region Using Directives

    #endregion

    public class InputItemData: IInputItemData
    {
        #region constructors
        public InputItemData()
        {
            
        }
        #endregion

        #region public methods 
        public void Add(IDisplayItem jobInputItem)
        {
            _jobInputItems.Add(jobInputItem);
        }

        #endregion

        #region readonly properties

        public IEnumerable<IDisplayItem> Items
        {
            get
            {
                return _jobInputItems;
            }
        }

        public IEnumerable<IJobInputItem> JobItems
        {
            get { return GetNonParents(); }
           
        }

        #endregion

        #region private methods

        private IEnumerable<IJobInputItem> GetNonParents()
        {
            var tree = new GroupingObservableCollection();
            tree.AddRange(_jobInputItems);
            // The tree is rebuilt on every read of JobItems, so items added after an earlier read
            // are included. The tree is passed to its own query as the root.
            return tree.GetNonParentsOf(tree);
        }

        #endregion

        #region fields
        /// <summary>
        /// Add appends to this list without checking for null or duplicates.
        /// </summary>
        private readonly List<IDisplayItem> _jobInputItems = new List<IDisplayItem>();
        #endregion
    }
}
