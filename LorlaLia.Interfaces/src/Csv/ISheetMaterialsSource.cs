using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.Interfaces.Csv
{
    public interface ISheetMaterialsSource : IMaterialsSource<ISheetMaterial>
    {
    }
}
