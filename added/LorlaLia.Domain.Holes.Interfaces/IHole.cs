namespace LorlaLia.Domain.Holes.Interfaces
{
    public interface IHole
    {
        double X { get; set; }

        double Y { get; set; }

        double Z { get; set; }

        double Diameter { get; set; }
    }
}
