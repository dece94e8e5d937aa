namespace LorlaLia.Experimental
{
    /// <summary>
    /// Holds the view model of the banner shown while experimental features are on.
    /// </summary>
    public class ExperimentalBannerViewFactory
    {
        public ExperimentalBannerViewModel ExperimentalBannerViewModel { get; } = new ExperimentalBannerViewModel();
    }
}
