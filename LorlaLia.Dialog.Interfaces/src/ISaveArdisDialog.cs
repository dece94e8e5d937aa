namespace LorlaLia.Dialog.Interfaces
{
    public interface ISaveArdisDialog : ISaveSpecificFormatDialog
    {
    }
}
