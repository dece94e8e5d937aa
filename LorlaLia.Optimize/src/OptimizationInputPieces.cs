/*
 * Keeps the pieces given to the optimizer in a list and answers questions about them: which
 * materials appear, how many pieces there are once quantities are counted, and which pieces suit a
 * sheet material. Pieces arrive one at a time through Add. GetPanelsMatchingMaterial returns a new
 * collection built from a filtered copy, with the same settings, so the result can itself be
 * filtered again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizationInputPieces : IOptimizationInputPieces
    {
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IInputItemPanelSettings _inputItemPanelSettings;
        private readonly List<IOptimizationInputPiece> _optimizationInputPieces;

        public OptimizationInputPieces(ISettingsLocalization settingsLocalization, IInputItemPanelSettings inputItemPanelSettings)
        {
            _settingsLocalization = settingsLocalization;
            _inputItemPanelSettings = inputItemPanelSettings;
            _optimizationInputPieces = new List<IOptimizationInputPiece>();
        }

        /// <summary>
        /// Chains to the public constructor first so the list exists before AddRange fills it.
        /// AddRange runs the filter query once, here, so the new collection is a snapshot that
        /// later Adds to the source do not change.
        /// </summary>
        private OptimizationInputPieces(
            IEnumerable<IOptimizationInputPiece> inputPieces, ISettingsLocalization settingsLocalization, IInputItemPanelSettings inputItemPanelSettings)
            : this(settingsLocalization, inputItemPanelSettings)
        {
            _optimizationInputPieces.AddRange(inputPieces);
        }

        public IEnumerable<string> MaterialUids()
        {
            // The result is deferred, so it is worked out on each enumeration and includes pieces
            // added after this call.
            return _optimizationInputPieces.Select(x => x.MaterialUid).Distinct();
        }

        public int GetNumberOfInputPieces()
        {
            // Sums Quantity rather than list entries: pieces with quantities 3 and 2 give 5, and
            // an empty list gives 0.
            var numberOfPieces = 0;

            foreach (var optimizationInputPiece in _optimizationInputPieces)
            {
                numberOfPieces += optimizationInputPiece.Quantity;
            }

            return numberOfPieces;
        }

        public IEnumerator<IOptimizationInputPiece> GetEnumerator()
        {
            return _optimizationInputPieces.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(IOptimizationInputPiece optimizationInputPiece)
        {
            _optimizationInputPieces.Add(optimizationInputPiece);
        }

        public IOptimizationInputPieces GetPanelsMatchingMaterial(string sheetMaterialUid)
        {
            // Both size limits are inclusive, so a piece exactly MinPieceLength long is kept.
            var inputPieces = _optimizationInputPieces
                .Where(x => x.MaterialUid == sheetMaterialUid)
                .Where(x => x.Length >= _inputItemPanelSettings.MinPieceLength)
                .Where(x => x.Width >= _inputItemPanelSettings.MinPieceWidth);

            return new OptimizationInputPieces(inputPieces, _settingsLocalization, _inputItemPanelSettings);
        }
    }
}
