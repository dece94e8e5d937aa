namespace LorlaLia.Domain.Grooving.Interfaces
{
    public interface IGrooving
    {
        double Depth { get; }

        double Length { get; set; }

        double Offset { get; set; }

        double Width { get; set; }
    }
}
