namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface INotSelectedMaterial : IMaterial
    {
    }
}
