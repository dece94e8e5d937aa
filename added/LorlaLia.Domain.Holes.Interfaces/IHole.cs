namespace LorlaLia.Domain.Holes.Interfaces
{
    public interface IHole
    {
        double X { get; }

        double Y { get; }

        double Z { get; }

        double Diameter { get; }
    }
}
