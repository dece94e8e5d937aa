namespace LorlaLia.Domain.Grooving.Interfaces
{
    public interface IGrooving
    {
        double Depth { get; }

        double Length { get; }

        double Offset { get; }

        double Width { get; }
    }
}
