using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Experimental
{
    public class ExperimentalBannerViewModel : ViewModelBase
    {
    }
}
