/*
 * Plain holder for one groove's offset, width, depth and length in base units.
 */
namespace LorlaLia.Domain.Grooving
{
	public class Grooving : Interfaces.IGrooving
	{
		#region Public Methods and Operators

		public double Depth { get; set; }

		public double Length { get; set; }

		public double Offset { get; set; }

		public double Width { get; set; }

		#endregion
	}
}
