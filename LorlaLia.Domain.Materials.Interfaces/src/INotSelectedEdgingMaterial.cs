namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface INotSelectedEdgingMaterial : IEdgingMaterial
    {
    }
}
