namespace LorlaLia.LabourResources
{
    /// <summary>
    /// Builds the view model of the labour resources window, a new one for each opening.
    /// </summary>
    public class LabourResourcesViewModelFactory
    {
        public LabourResourcesViewModel Create()
        {
            return new LabourResourcesViewModel();
        }
    }
}
