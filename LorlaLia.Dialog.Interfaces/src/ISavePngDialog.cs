namespace LorlaLia.Dialog.Interfaces
{
    public interface ISavePngDialog : ISaveSpecificFormatDialog
    {
    }
}
