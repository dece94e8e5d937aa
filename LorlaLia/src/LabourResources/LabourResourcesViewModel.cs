using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.LabourResources
{
    public class LabourResourcesViewModel : ViewModelBase
    {
    }
}
