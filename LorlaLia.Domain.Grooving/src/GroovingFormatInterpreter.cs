/*
 * Reads one field of a comma-separated groove string by its position and falls back to a default
 * when the field is absent, empty or has no digit. Defaults arrive as base-unit numbers in text,
 * so they are turned into display text first. Either text is then parsed once, giving every field
 * in base units.
 */
using System;
using System.Linq;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Grooving
{
	public class GroovingFormatInterpreter : Interfaces.IGroovingFormatInterpreter
	{
		#region Fields

		private readonly ISettingsOptimizer optimizer;

		private readonly IConvertTextToMeasurement convertTextToMeasurement;

		private readonly IConvertMeasurementToText convertMeasurementToText;

		#endregion

		#region Constructors and Destructors

		public GroovingFormatInterpreter(
			ISettingsOptimizer settingsOptimizer,
			IConvertTextToMeasurement convertTextToMeasurement,
			IConvertMeasurementToText convertMeasurementToText)
		{
			this.convertMeasurementToText = convertMeasurementToText;
			this.convertTextToMeasurement = convertTextToMeasurement;
			this.optimizer = settingsOptimizer;
		}

		#endregion

		#region Public Methods and Operators

		public double GetOffset(string input)
		{
			return this.GetSide(0, input, this.optimizer.DefaultGroovingOffset);
		}

		public double GetWidth(string input)
		{
			return this.GetSide(1, input, this.optimizer.DefaultGroovingWidth);
		}

		public double GetDepth(string input)
		{
			return this.GetSide(2, input, this.optimizer.DefaultGroovingDepth);
		}

		public double GetLength(string input, string defalt)
		{
			return this.GetSide(3, input, defalt);
		}

		#endregion

		#region Methods

		private double GetSide(int id, string input, string defaultValue)
		{
			var defaultinmm = this.convertMeasurementToText.ConvertBaseMeasureToString(Convert.ToDouble(defaultValue));
			var metricargs = input.Split(',');

			var param = defaultinmm;
			
			if (metricargs.Skip(id).Any())
			{
				param = string.IsNullOrEmpty(metricargs.Skip(id).First())
					        ? defaultinmm
					        : metricargs.Skip(id).First();
			}

			// Example: with input "10,,abc", id 2 takes "abc", which has no digit, so the default
			// is used. Id 1 finds an empty field and uses the default too.
			if (param.Any(char.IsDigit)) return this.convertTextToMeasurement.ConvertTextToBaseMeasure(param);

			return this.convertTextToMeasurement.ConvertTextToBaseMeasure(defaultinmm);
		}

		#endregion
	}
}
