/*
 * Backs the window that shows on which optimised layouts an input item was placed, with the symbol
 * that marks it on each layout.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Optimize.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems
{
    public class PieceLayoutDetailsViewModel : ViewModelBase
    {
        public PieceLayoutDetailsViewModel(IJobInputItem inputItem)
        {
            InputItem = inputItem;
            LayoutInfo = (inputItem.LayoutInfo ?? Enumerable.Empty<IPieceLayoutInfo>()).ToList();
            CloseCommand = new DelegateCommand<object>(x => CloseWindow = true, x => true);
        }

        public IJobInputItem InputItem { get; private set; }

        public IList<IPieceLayoutInfo> LayoutInfo { get; private set; }

        public DelegateCommand<object> CloseCommand { get; private set; }
    }
}
