namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface ISelectMaterial : IMaterial
    {
    }
}
