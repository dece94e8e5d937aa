/*
 * Builds and shows the hardware material selector used by the missing-materials dialog. Create
 * seeds a HardwareMaterialSelectorViewModel with the entry's current replacement plus the injected
 * hardware list, image repository, factories and job-materials notification, binds it to a new
 * HardwareMaterialSelectorView and shows that view modally. Because showing blocks until the view
 * closes, the view model it returns already carries the user's DialogResult and SelectedMaterial.
 */
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Materials;
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.InputItems.MassChanges
{
  public class HardwareMaterialSelectorViewDialogFactory : IHardwareMaterialSelectorViewDialogFactory
  {
    readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
    readonly IImageRepository _imageRepository;
    readonly HardwareMaterialsViewModelFactory _hardwareMaterialsViewModelFactory;
    readonly HardwareMaterialDialogFactory _hardwareMaterialDialogFactory;
    readonly IJobMaterialsChangedNotification _jobMaterialsChangedNotification;

    public HardwareMaterialSelectorViewDialogFactory(IMaterials<IHardwareMaterial> hardwareMaterials,
                                                     IImageRepository imageRepository,
                                                     HardwareMaterialsViewModelFactory hardwareMaterialsViewModelFactory,
                                                     HardwareMaterialDialogFactory hardwareMaterialDialogFactory,
                                                     IJobMaterialsChangedNotification jobMaterialsChangedNotification)
    {
      _hardwareMaterialsViewModelFactory = hardwareMaterialsViewModelFactory;
      _hardwareMaterialDialogFactory = hardwareMaterialDialogFactory;
      _jobMaterialsChangedNotification = jobMaterialsChangedNotification;
      _hardwareMaterials = hardwareMaterials;
      _imageRepository = imageRepository;
    }


    public IHardwareMaterialSelectorViewModel Create(IReplacementMaterialWrapper wrapper)
    {
      // The selector receives this HardwareMaterial built from the entry's current
      // ReplacementMaterial, not the entry itself.
      IHardwareMaterial material = new HardwareMaterial(wrapper.ReplacementMaterial);

      var hardwareMaterialsSelector = new HardwareMaterialSelectorViewModel(material, string.Empty,
                                                                            _imageRepository, _hardwareMaterials,
                                                                            _hardwareMaterialsViewModelFactory,
                                                                            _hardwareMaterialDialogFactory,
                                                                            _jobMaterialsChangedNotification);

      var selectorView = new HardwareMaterialSelectorView();
      // DataContext has to be set before ShowDialogModal, since that call does not return until
      // the view is closed.
      selectorView.DataContext = hardwareMaterialsSelector;
      selectorView.ShowDialogModal();

      return hardwareMaterialsSelector;
    }

  }
}
