namespace LorlaLia.Dialog.Interfaces
{
    public interface ISaveDxfDialog : ISaveSpecificFormatDialog
    {
    }
}
