using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Measurements
{
	public class Measurement : IApplicationMeasurement
	{
		public Measurement(string name, long baseDenominator, string example, MeasurementTypes measurementType)
		{
			Name = name;
			BaseDenominator = baseDenominator;
			Example = example;
			MeasurementType = measurementType;
		}

		public string Name { get; set; }
		public long BaseDenominator { get; set; }
		public string Example { get; set; }
		public MeasurementTypes MeasurementType { get; set; }
	}
}
