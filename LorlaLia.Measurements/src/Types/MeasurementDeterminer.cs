namespace LorlaLia.Measurements.Types
{
    public class MeasurementDeterminer
    {
        public bool HasFractionSignature(string measurementText)
        {
            return measurementText.Contains("/");
        }
    }
}
