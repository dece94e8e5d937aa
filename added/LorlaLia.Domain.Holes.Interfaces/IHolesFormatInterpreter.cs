namespace LorlaLia.Domain.Holes.Interfaces
{
    public interface IHolesFormatInterpreter
    {
        double GetX(string input);

        double GetY(string input);

        double GetZ(string input);

        double GetDiameter(string input);
    }
}
