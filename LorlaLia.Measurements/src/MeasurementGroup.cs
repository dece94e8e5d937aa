using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Measurements
{
	public class MeasurementGroup : IMeasurementGroup
	{
		public MeasurementGroup(IConvertMeasurementToText convertMeasurementToText, IConvertTextToMeasurement convertTextToMeasurement)
		{
			ConvertMeasurementToText = convertMeasurementToText;
			ConvertTextToMeasurement = convertTextToMeasurement;
		}

		public IConvertMeasurementToText ConvertMeasurementToText { get; private set; }
		public IConvertTextToMeasurement ConvertTextToMeasurement { get; private set; }
	}
}
