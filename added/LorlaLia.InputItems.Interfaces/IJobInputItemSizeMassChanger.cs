using System.Collections.Generic;

namespace LorlaLia.InputItems.Interfaces
{
    public interface IJobInputItemSizeMassChanger
    {
        void ChangePanelSize(IEnumerable<IJobInputItem> items, ISizeReplacementWrapper replacement);
    }
}
