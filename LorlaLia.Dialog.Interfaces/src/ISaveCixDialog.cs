namespace LorlaLia.Dialog.Interfaces
{
    public interface ISaveCixDialog : ISaveSpecificFormatDialog
    {
    }
}
