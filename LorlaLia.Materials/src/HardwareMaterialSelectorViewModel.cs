using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Materials.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Picks one hardware material for a piece. The library can be edited or managed from the
    /// selector; the choice counts only when Select confirms it.
    /// </summary>
    public class HardwareMaterialSelectorViewModel : DialogViewModelBase, IHardwareMaterialSelectorViewModel
    {
        private readonly IMaterials<IHardwareMaterial> hardwareMaterials;
        private readonly HardwareMaterialsViewModelFactory hardwareMaterialsViewModelFactory;
        private readonly HardwareMaterialDialogFactory hardwareMaterialDialogFactory;
        private readonly IJobMaterialsChangedNotification jobMaterialsChangedNotification;
        private IHardwareMaterial selectedMaterial;

        public HardwareMaterialSelectorViewModel(IHardwareMaterial selectedMaterial, string pieceName, IImageRepository imageRepository,
            IMaterials<IHardwareMaterial> hardwareMaterials, HardwareMaterialsViewModelFactory hardwareMaterialsViewModelFactory,
            HardwareMaterialDialogFactory hardwareMaterialDialogFactory, IJobMaterialsChangedNotification jobMaterialsChangedNotification)
        {
            this.hardwareMaterials = hardwareMaterials;
            this.hardwareMaterialsViewModelFactory = hardwareMaterialsViewModelFactory;
            this.hardwareMaterialDialogFactory = hardwareMaterialDialogFactory;
            this.jobMaterialsChangedNotification = jobMaterialsChangedNotification;
            PieceName = pieceName;
            // The piece may name a material by a copy, so the one in the library is selected.
            SelectedMaterial = selectedMaterial == null ? null : hardwareMaterials.TryGetMaterialByUID(selectedMaterial.UID);

            SelectCommand = new DelegateCommand<object>(o => DialogOk(), o => SelectedMaterial != null);
            CancelCommand = new DelegateCommand<object>(o => DialogCancel());
            MaterialEditCommand = new DelegateCommand<object>(o => EditMaterial(), o => SelectedMaterial != null);
            ManageMaterialsCommand = new DelegateCommand<object>(o => ManageMaterials());
        }

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> MaterialEditCommand { get; private set; }
        public DelegateCommand<object> ManageMaterialsCommand { get; private set; }

        public string PieceName { get; private set; }

        public IEnumerable<IHardwareMaterial> Materials
        {
            get { return hardwareMaterials.OrderBy(m => m.Name).ToList(); }
        }

        public IHardwareMaterial SelectedMaterial
        {
            get { return selectedMaterial; }
            set
            {
                selectedMaterial = value;
                OnPropertyChanged("SelectedMaterial");
                SelectCommand?.RaiseCanExecuteChanged();
                MaterialEditCommand?.RaiseCanExecuteChanged();
            }
        }

        private void EditMaterial()
        {
            var uid = SelectedMaterial.UID;
            hardwareMaterialDialogFactory.EditMaterial(SelectedMaterial);
            MaterialsChanged(uid);
        }

        private void ManageMaterials()
        {
            var uid = SelectedMaterial == null ? null : SelectedMaterial.UID;
            ShowDialogModal<HardwareMaterialsView>(hardwareMaterialsViewModelFactory.Create());
            MaterialsChanged(uid);
        }

        private void MaterialsChanged(string selectedUid)
        {
            OnPropertyChanged("Materials");
            SelectedMaterial = selectedUid == null ? null : hardwareMaterials.TryGetMaterialByUID(selectedUid);
            jobMaterialsChangedNotification.NotifyChanged();
        }
    }
}
