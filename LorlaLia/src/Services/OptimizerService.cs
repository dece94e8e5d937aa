/*
 * Runs a pieces optimization for the current job after making sure no materials are missing. It
 * first asks the user to replace any missing materials through a modal mass change dialog. It then
 * builds generated materials from the job, optimizes them and writes the results back into the
 * job's input items. The job is marked dirty while this runs and clean afterwards, and a cancelled
 * dialog ends the run with null before the job is touched.
 */
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Services;
using LorlaLia.MassAction.ChangeAllMaterials;
using LorlaLia.Materials.Interfaces;
using LorlaLia.ProcessedJob.Interfaces;
using LorlaLia.InputItems.MassChanges;
using LorlaLia.Infrastructure;

namespace LorlaLia.Services
{
    [UsedImplicitly]
    public class OptimizerService : IOptimizerService
    {
        private readonly IMaterialSubstitutes _materialSubstitutes;
        private readonly IOptimizeGeneratedItems _optimizeGeneratedItems;
        private readonly IMaterialSelectorViewDialogFactory _materialSelectorViewDialogFactory;
        private readonly IMissingMaterialsCollection _missingMaterialsCollection;
        private readonly IInputItemsProcessedJobResultsUpdater _inputItemsProcessedJobResultsUpdater;
        private readonly ICreateGeneratedMaterialsFromJob _createGeneratedMaterialsFromJob;
        private readonly IMaterialsGroup _materialsGroup;
        private readonly IJob _currentJob;

        public OptimizerService(IJob currentJob, IMaterialSubstitutes materialSubstitutes,
            IOptimizeGeneratedItems optimizeGeneratedItems,
            IMaterialSelectorViewDialogFactory materialSelectorViewDialogFactory,
            IMissingMaterialsCollection missingMaterialsCollection,
            IInputItemsProcessedJobResultsUpdater inputItemsProcessedJobResultsUpdater,
            ICreateGeneratedMaterialsFromJob createGeneratedMaterialsFromJob, IMaterialsGroup materialsGroup)
        {
            _currentJob = currentJob;
            _materialSubstitutes = materialSubstitutes;
            _optimizeGeneratedItems = optimizeGeneratedItems;
            _materialSelectorViewDialogFactory = materialSelectorViewDialogFactory;
            _missingMaterialsCollection = missingMaterialsCollection;
            _inputItemsProcessedJobResultsUpdater = inputItemsProcessedJobResultsUpdater;
            _createGeneratedMaterialsFromJob = createGeneratedMaterialsFromJob;
            _materialsGroup = materialsGroup;
        }

        public IProcessedJobResultsHolder PiecesOptimize()
        {
            // A null return means the replacement dialog did not end with a true result, so
            // callers must handle null.
            if (!ReplaceAnyMissingMaterials())
                return null;

            // Marked dirty before the work starts; if a later step throws, the flag stays true.
            _currentJob.IsOptimizationDirty = true;

            var generatedItems = _createGeneratedMaterialsFromJob.CreateGeneratedMaterials(_currentJob);

            IProcessedJobResultsHolder processedJobResultsHolder = _optimizeGeneratedItems.OptimizeInputPieces(generatedItems);

            // Results are copied onto the input items before the job is marked clean.
            _inputItemsProcessedJobResultsUpdater.Update(_currentJob.InputItems, processedJobResultsHolder);

            _currentJob.IsOptimizationDirty = false;

            return processedJobResultsHolder;
        }

        private bool ReplaceAnyMissingMaterials()
        {
            // The replacement group is built with no arguments, and when it reports no materials
            // the method returns true without showing a dialog.
            var replacementMaterialsGroupAsText = new ReplacementMaterialsGroupAsText();
            if (!replacementMaterialsGroupAsText.HasMaterials)
                return true;

            var massChangerView = new MaterialMassChangerView();
            var missingMaterialMassChangeViewModel = new MissingMaterialMassChangeViewModel(
                replacementMaterialsGroupAsText, _materialSubstitutes,
                _materialSelectorViewDialogFactory, _missingMaterialsCollection, _materialsGroup);

            massChangerView.DataContext = missingMaterialMassChangeViewModel;
            // ShowDialogModal blocks until the dialog closes; its return value is ignored, and the
            // view model's DialogResult decides whether the run goes on.
            massChangerView.ShowDialogModal();

            return missingMaterialMassChangeViewModel.DialogResult;
        }
    }
}
