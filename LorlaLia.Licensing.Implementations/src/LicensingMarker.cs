namespace Licensing
{
    public interface ILicensingMarker
    {
    }

    public sealed class LicensingMarker : ILicensingMarker
    {
    }
}
