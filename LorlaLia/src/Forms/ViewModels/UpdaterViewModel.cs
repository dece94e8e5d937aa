/*
 * View model for the updater screen, holding no state or behaviour.
 */
#region


#endregion

namespace LorlaLia.Forms.ViewModels
{
    public class UpdaterViewModel : ViewModelBase
    {
        public UpdaterViewModel()
        {
        }
    }
}
