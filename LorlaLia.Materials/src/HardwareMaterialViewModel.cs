using System;
using System.Linq;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Backs the hardware material edit dialog; the view writes the wrapped material directly, and
    /// Save rejects a name another material already has before it confirms the dialog.
    /// </summary>
    public class HardwareMaterialViewModel : DialogViewModelBase
    {
        private readonly IHardwareMaterial _material;
        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
        private readonly INotificationDialog _notificationDialog;
        private readonly ISettingsTax _settingsTax;

        public HardwareMaterialViewModel(IHardwareMaterial material, IMaterials<IHardwareMaterial> hardwareMaterials,
            INotificationDialog notificationDialog, ISettingsTax settingsTax)
        {
            _material = material;
            _hardwareMaterials = hardwareMaterials;
            _notificationDialog = notificationDialog;
            _settingsTax = settingsTax;

            SaveCommand = new DelegateCommand<object>(SaveCommandAction, arg => true);
            CancelCommand = new DelegateCommand<object>(arg => DialogCancel(), arg => true);
        }

        public DelegateCommand<object> SaveCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        public IHardwareMaterial Material { get { return _material; } }

        public bool TaxApply1Show { get { return _settingsTax.TaxChargeApply; } }
        public bool TaxApply2Show { get { return _settingsTax.TaxSecondChargeApply; } }
        public string TaxApply1Name { get { return String.Format("{0} {1}", Resources.Apply, _settingsTax.Tax1Name); } }
        public string TaxApply2Name { get { return String.Format("{0} {1}", Resources.Apply, _settingsTax.Tax2Name); } }

        private void SaveCommandAction(object obj)
        {
            if (_hardwareMaterials.Any(x => x.Name.ToLower() == _material.Name.ToLower() && x.UID != _material.UID))
            {
                _notificationDialog.ShowError(Resources.DuplicateMaterialName, Resources.MaterialError);
                return;
            }

            DialogOk();
        }
    }
}
