/*
 * Makes the empty result an import fills.
 */
using LorlaLia.Interfaces.Clipboard;

namespace LorlaLia.ImportExport
{
    public class InputItemDataFactory : IInputItemDataFactory
    {
        public IInputItemData Create()
        {
            return new InputItemData();
        }
    }
}
