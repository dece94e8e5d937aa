namespace LorlaLia.Licensing.Interfaces
{
    public interface ILicenseNotifier
    {
        void NotifyUsersIfAnyLicensingProblems();
    }
}
