namespace LorlaLia.DateTime.Interfaces
{
    public interface ILorlaLiaDateTime
    {
        System.DateTime Now();
        string GetDateTimeStampNow();
    }
}
