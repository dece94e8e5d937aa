/*
 * Holds the state behind the cutting-method window. It loads the method, the stage count and the
 * random-seed flag from the optimizer settings, lets the user change them through bindings, and
 * writes them back only when the select command finds a difference. The chosen combo item drives
 * the rest: its setter derives OptimizationType (0, 1 or 2) and the MultiStages flag, and it
 * switches the schematic image between normal and grey. On select, the save comes before Notify so
 * listeners see the new values, and the window closes with DialogOk whether or not anything
 * changed.
 */
namespace LorlaLia.Presentation.Settings
{
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Windows;
    using System.Windows.Media;
    using LorlaLia.Dialog;
    using LorlaLia.Classes;
    using LorlaLia.InfraStructure.Xaml;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Interfaces.Jobs;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Services.Interfaces;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;
    using Microsoft.Practices.Prism.Commands;

    public class OptimizationMethodSelectorViewModel : DialogViewModelBase
    {
        private readonly ISettingsOptimizer settingsOptimizer;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnviroment;
        private readonly IWebBrowserService _webBrowserService;
        private readonly IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification;
        private readonly ImageSource normalImageSource;
        private readonly ImageSource greyImageSource;
        /// <summary>
        /// Working copies of the settings; nothing reaches settingsOptimizer until SaveToSettings
        /// runs.
        /// </summary>
        private bool optimizationRandomSeed;
        private int optimizationType;
        private int optimizationNoStages;
        private bool multiStages;
        private ComboGraphicItem selectedOptimizationMethod;
        private string saveButtonText;
        private bool wizard;
        private readonly ObservableCollection<ComboGraphicItem> optimizationMethods = new ObservableCollection<ComboGraphicItem>();
        /// <summary>
        /// The three combo items are fixed instances. SelectedOptimizationMethod and
        /// MultiStageImageSource compare against these exact fields, so the list and the selection
        /// must use them rather than new items.
        /// </summary>
        private readonly ComboGraphicItem defaultCutMethod = new ComboGraphicItem(Resources.Normal, "");
        private readonly ComboGraphicItem multiStageCutLengthFirst = new ComboGraphicItem(Resources.MultistageCutLengthFirst, "");
        private readonly ComboGraphicItem multiStageCutWidthFirst = new ComboGraphicItem(Resources.MultistageCutWidthFirst, "");

        public OptimizationMethodSelectorViewModel(
            ISettingsOptimizer settingsOptimizer,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            BitmapImageSourceColourAdjuster bitmapImageSourceColourAdjuster,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ISettingsMiscWrapper settingsMiscWrapper,
            IWebBrowserService webBrowserService)
        {
            _lorlaLiaEnviroment = lorlaLiaEnvironment;
            this._webBrowserService = webBrowserService;
            this.optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            this.settingsOptimizer = settingsOptimizer;
            _lorlaLiaEnviroment = lorlaLiaEnvironment;
            // On a first run the dialog acts as a wizard step, so the confirm button reads Next
            // instead of Save.
            Wizard = settingsMiscWrapper.FirstTimeRun;
            this.SaveButtonText = Wizard ? Resources.Next : Resources.Save;

            // If the schematic file is absent, both image fields stay null and
            // MultiStageImageSource returns null. The path is built twice, once for the check and
            // once for loading.
            if (File.Exists(this.GetImageResource()))
            {
                var defaultResource = this.GetImageResource();
                normalImageSource = bitmapImageSourceColourAdjuster.NormalColour(defaultResource, 300); 
                greyImageSource = bitmapImageSourceColourAdjuster.GreyColour(defaultResource, 300, 0.2); 
            }

            // Every command is always enabled.
            this.ResetOptimizationSettingsCommand =
                new DelegateCommand<object>(this.ResetOptimizationSettings, _ => true);
            this.SelectCommand = new DelegateCommand<object>(this.SelectOptimizationSettings, _ => true);
            this.ViewSetupWizardTutorials = new DelegateCommand<object>(this.ViewSetupWizardTutorialsMethod, _ => true);
            this.CancelCommand = new DelegateCommand<object>(this.CancelOptimizationSettings, _ => true);

            // The list is filled before ReSetProperties runs, so the selection it sets is already
            // one of the bound items.
            this.optimizationMethods.Add(defaultCutMethod);
            this.optimizationMethods.Add(this.multiStageCutLengthFirst);
            this.optimizationMethods.Add(multiStageCutWidthFirst);

            this.ReSetProperties();
        }


        public DelegateCommand<object> ViewSetupWizardTutorials { get; private set; }

        public DelegateCommand<object> ResetOptimizationSettingsCommand { get; private set; }

        public DelegateCommand<object> SelectCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        /// <summary>
        /// Loads the working copies from settings. OptimizationType has a private setter and is not
        /// copied directly; it follows from the selected item. Example: a stored type of 5 hits the
        /// default branch and selects the normal method, so OptimizationType becomes 0.
        /// HasChangesbeenMade then reports a change on select, and 0 is saved.
        /// </summary>
        private void ReSetProperties()
        {
            this.OptimizationRandomSeed = this.settingsOptimizer.OptimizationRandomSeed;

            switch (this.settingsOptimizer.OptimizationType)
            {
                case 0:
                    this.SelectedOptimizationMethod = defaultCutMethod;
                    break;
                case 1:
                    this.SelectedOptimizationMethod = this.multiStageCutLengthFirst;
                    break;
                case 2:
                    this.SelectedOptimizationMethod = this.multiStageCutWidthFirst;
                    break;
                default:
                    this.SelectedOptimizationMethod = defaultCutMethod;
                    break;
            }

            this.OptimizationNoStages = this.settingsOptimizer.OptimizationNoStages;
        }

        /// <summary>
        /// Opens the tutorials link from the environment through the browser service; no settings
        /// are touched.
        /// </summary>
        private void ViewSetupWizardTutorialsMethod(object state)
        {
            this._webBrowserService.OpenWebBrowserTo(_lorlaLiaEnviroment.LinkToSetupWizardTutorials);
        }

        private void ResetOptimizationSettings(object state)
        {
            // Only a Yes answer acts; No, or closing the box, leaves every value as it was.
            var result = MessageBox.Show(Resources.AreYouSureYouWantToRestoreDefaultValues, string.Empty, MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                this.OptimizationType = 0;
                this.OptimizationRandomSeed = false;
                this.OptimizationNoStages = 1;
                this.SelectedOptimizationMethod = this.defaultCutMethod;
            }
        }

        /// <summary>
        /// Path of the schematic image inside the application resources folder.
        /// </summary>
        private string GetImageResource()
        {
            var defaultResource = Path.Combine(this._lorlaLiaEnviroment.ApplicationResourcesPath, @"CutMethodSchematic.jpg");
            return defaultResource;
        }

        /// <summary>
        /// Compares each working copy with its stored value and returns at the first difference; if
        /// all three are equal, there is nothing to save.
        /// </summary>
        private bool HasChangesbeenMade()
        {
            if (this.settingsOptimizer.OptimizationType != this.OptimizationType)
            {
                return true;
            }

            if (this.settingsOptimizer.OptimizationNoStages != this.OptimizationNoStages)
            {
                return true;
            }

            if (this.settingsOptimizer.OptimizationRandomSeed != this.OptimizationRandomSeed)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes all three values without checking; callers guard it with HasChangesbeenMade.
        /// </summary>
        private void SaveToSettings()
        {
            this.settingsOptimizer.OptimizationType = this.OptimizationType;
            this.settingsOptimizer.OptimizationNoStages = this.OptimizationNoStages;
            this.settingsOptimizer.OptimizationRandomSeed = this.OptimizationRandomSeed;
        }

        /// <summary>
        /// Saves and then notifies, in that order, so listeners that read settingsOptimizer after
        /// Notify get the new values. With no differences neither step happens, but the dialog
        /// still closes as accepted.
        /// </summary>
        private void SelectOptimizationSettings(object state)
        {
            if (this.HasChangesbeenMade())
            {
                this.SaveToSettings();

                this.optimizationSettingsChangedNotification.Notify();
            }

            this.DialogOk();
        }

        /// <summary>
        /// Closes without writing; edits made in the window are dropped along with this view model.
        /// </summary>
        private void CancelOptimizationSettings(object state)
        {
            this.DialogCancel();
        }

        public ObservableCollection<ComboGraphicItem> OptimizationMethods
        {
            get
            {
                return this.optimizationMethods;
            }
        }

        public bool OptimizationRandomSeed
        {
            get
            {
                return optimizationRandomSeed;
            }

            set
            {
                // The equality check in each setter avoids raising change notifications when a
                // binding writes back the same value.
                if (value == this.optimizationRandomSeed)
                {
                    return;
                }

                this.optimizationRandomSeed = value;
                this.OnPropertyChanged("OptimizationRandomSeed");
            }
        }

        public ComboGraphicItem SelectedOptimizationMethod
        {
            get
            {
                return this.selectedOptimizationMethod;
            }

            set
            {
                // Choosing the current item again returns early, so nothing is derived or raised
                // again.
                if (this.selectedOptimizationMethod == value)
                {
                    return;
                }

                this.selectedOptimizationMethod = value;

                // Maps the item to OptimizationType: normal is 0, length first is 1 and width
                // first is 2, the same codes ReSetProperties reads. An item that is none of these,
                // such as null, keeps the previous type and MultiStages value.
                if (this.selectedOptimizationMethod == this.defaultCutMethod)
                {
                    this.MultiStages = false;
                    this.OptimizationType = 0;
                }
                else if (this.selectedOptimizationMethod == this.multiStageCutLengthFirst)
                {
                    this.MultiStages = true;
                    this.OptimizationType = 1;
                }
                else if (this.selectedOptimizationMethod == this.multiStageCutWidthFirst)
                {
                    this.MultiStages = true;
                    this.OptimizationType = 2;
                }

                // Raised here as well because the OptimizationType setter returns early when the
                // code is unchanged, and the image depends on the selected item itself.
                this.OnPropertyChanged("MultiStageImageSource");
                this.OnPropertyChanged("MultiStages");
                this.OnPropertyChanged("SelectedOptimizationMethod");
            }
        }

        public bool MultiStages
        {
            get
            {
                return multiStages;
            }

            set
            {
                this.multiStages = value;
                this.OnPropertyChanged("MultiStages");
            }
        }

        /// <summary>
        /// Grey while the normal method is selected, and normal colour for both multi-stage
        /// methods.
        /// </summary>
        public ImageSource MultiStageImageSource
        {
            get
            {
                if (selectedOptimizationMethod == this.defaultCutMethod)
                {
                    return greyImageSource;
                }

                return normalImageSource;
            }
        }

        public int OptimizationType
        {
            get
            {
                return this.optimizationType;
            }

            // Private, so outside the class the type changes only when an item is picked, which
            // keeps MultiStages consistent with it.
            private set
            {
                if (value == this.optimizationType)
                {
                    return;
                }

                this.optimizationType = value;
                this.OnPropertyChanged("OptimizationType");
                this.OnPropertyChanged("MultiStageImageSource");
            }
        }

        public int OptimizationNoStages
        {
            get
            {
                return this.optimizationNoStages;
            }

            // No range check is made; whatever the binding supplies is saved as it is.
            set
            {
                if (value == this.optimizationNoStages)
                {
                    return;
                }

                this.optimizationNoStages = value;
                this.OnPropertyChanged("OptimizationNoStages");
            }
        }

        public string SaveButtonText
        {
            set
            {
                this.saveButtonText = value;
                this.OnPropertyChanged("SaveButtonText");
            }

            get
            {
                return this.saveButtonText;
            }
        }

        public bool Wizard
        {
            get
            {
                return this.wizard;
            }

            set
            {
                this.wizard = value;
                this.OnPropertyChanged("Wizard");
            }
        }
    }
}
