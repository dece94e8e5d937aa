using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces
{
    public interface IEdgingMaterialsSource : IMaterialsSource<IEdgingMaterial>
    {
    }
}
