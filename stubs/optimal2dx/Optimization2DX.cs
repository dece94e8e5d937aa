// Stand-in for the optimal2dx COM optimizer (its Optimization2DX coclass): a plain managed class, since
// there is no COM server here. It keeps the demand and repository slots the caller sets, lays the pieces
// out with GuillotinePacker, and answers the result queries per used sheet.
using System.Collections.Generic;
using System.Linq;

namespace optimal2dx
{
    public class Optimization2DX : IOptimization2DX
    {
        private readonly List<DemandPiece> _demandPieces = new List<DemandPiece>();
        private readonly List<RepositoryPiece> _repositoryPieces = new List<RepositoryPiece>();
        private List<SheetLayout> _sheets = new List<SheetLayout>();

        public event IOptimization2DXEvents_OnFinishEventHandler OnFinish;

        /// <summary>
        /// Higher levels try more randomized piece orders (1, 20, 50 and 100 are used).
        /// </summary>
        public int OptimizationLevel { get; set; }

        /// <summary>
        /// The kerf, in the same unit as the sizes.
        /// </summary>
        public int BladeWidth { get; set; }

        public int RandomSeed { get; set; }

        /// <summary>
        /// 0: the first-stage cuts of a multi-stage run lie along the Length (constant Y);
        /// 1: they lie along the Width (constant X).
        /// </summary>
        public int FirstDirectionMultiStages { get; set; }

        /// <summary>
        /// How many cut directions a multi-stage run may alternate through; 0 or less sets no limit.
        /// </summary>
        public int NumberOfStages { get; set; }

        /// <summary>
        /// 0 keeps the layout with the fewest cuts among equally good ones; 1 the one that groups
        /// its waste into the largest offcut.
        /// </summary>
        public int WasteType { get; set; }

        public int Identification
        {
            set { }
        }

        /// <summary>
        /// Setting the count makes that many empty slots, to be filled by SetDemandPiece.
        /// </summary>
        public int NumberOfDemandPieces
        {
            get { return _demandPieces.Count; }
            set { Resize(_demandPieces, value); }
        }

        public int NumberOfRepositoryPieces
        {
            get { return _repositoryPieces.Count; }
            set { Resize(_repositoryPieces, value); }
        }

        public int TotalNumberOfUtilizedDemandPieces => _sheets.Sum(sheet => sheet.Pieces.Count);

        /// <summary>
        /// The number of sheets in the result; each used repository slot is one sheet.
        /// </summary>
        public int TotalNumberOfUtilizedRepositoryPieces => _sheets.Count;

        public void SetDemandPiece(int Index, int Length, int Width, int CanRotate, int ExternalID, int Priority)
        {
            _demandPieces[Index] = new DemandPiece
            {
                Length = Length,
                Width = Width,
                CanRotate = CanRotate != 0,
                ExternalId = ExternalID,
                Priority = Priority
            };
        }

        public void SetRepositoryPiece(int Index, int Length, int Width, int TrimTop, int TrimLeft, int TrimBottom, int TrimRight, int ExternalID, int Priority, int NumberOfHoles)
        {
            _repositoryPieces[Index] = new RepositoryPiece
            {
                Length = Length,
                Width = Width,
                TrimTop = TrimTop,
                TrimLeft = TrimLeft,
                TrimBottom = TrimBottom,
                TrimRight = TrimRight,
                ExternalId = ExternalID,
                Priority = Priority,
                NumberOfHoles = NumberOfHoles
            };
        }

        public void GetRepositoryPiece(int Index, out int Length, out int Width, out int TrimTop, out int TrimLeft, out int TrimBottom, out int TrimRight, out int ExternalID, out int Priority, out int NumberOfHoles)
        {
            var piece = _repositoryPieces[Index];
            Length = piece.Length;
            Width = piece.Width;
            TrimTop = piece.TrimTop;
            TrimLeft = piece.TrimLeft;
            TrimBottom = piece.TrimBottom;
            TrimRight = piece.TrimRight;
            ExternalID = piece.ExternalId;
            Priority = piece.Priority;
            NumberOfHoles = piece.NumberOfHoles;
        }

        /// <summary>
        /// Lays out the pieces with guillotine cuts of any depth; the first cut direction is chosen
        /// per sheet.
        /// </summary>
        public void StartGuillotine()
        {
            Run(0, null);
        }

        /// <summary>
        /// Lays out the pieces with at most NumberOfStages alternating cut directions, starting in
        /// the direction FirstDirectionMultiStages names.
        /// </summary>
        public void StartMultiStages()
        {
            Run(NumberOfStages, FirstDirectionMultiStages == 1 ? Axis.X : Axis.Y);
        }

        public void GetUtilizedRepositoryPiece(int SheetIndex, out int RepositoryIndex, out int RepositoryExternalID)
        {
            ReadSheet(SheetIndex, out RepositoryIndex, out RepositoryExternalID);
        }

        public void NumberOfUtilizedDemandPieces(int SheetIndex, out int NumberOfUtilizedPieces, out int RepositoryIndex, out int RepositoryExternalID)
        {
            NumberOfUtilizedPieces = ReadSheet(SheetIndex, out RepositoryIndex, out RepositoryExternalID).Pieces.Count;
        }

        public void NumberOfCuttings(int SheetIndex, out int NumberOfCuts, out int RepositoryIndex, out int RepositoryExternalID)
        {
            NumberOfCuts = ReadSheet(SheetIndex, out RepositoryIndex, out RepositoryExternalID).Cuts.Count;
        }

        public void NumberOfWastePieces(int SheetIndex, out int NumberOfWastePieces, out int RepositoryIndex, out int RepositoryExternalID)
        {
            NumberOfWastePieces = ReadSheet(SheetIndex, out RepositoryIndex, out RepositoryExternalID).Waste.Count;
        }

        /// <summary>
        /// Rotated is 1 when the piece's Length lies along the sheet's Width.
        /// </summary>
        public void GetUtilizedDemandPiece(int SheetIndex, int PieceIndex, out int TopX, out int TopY, out int BottomX, out int BottomY, out int Rotated, out int RepositoryIndex, out int DemandIndex, out int RepositoryExternalID, out int DemandExternalID)
        {
            var piece = ReadSheet(SheetIndex, out RepositoryIndex, out RepositoryExternalID).Pieces[PieceIndex];
            TopX = piece.Box.X;
            TopY = piece.Box.Y;
            BottomX = piece.Box.EndX;
            BottomY = piece.Box.EndY;
            Rotated = piece.Rotated ? 1 : 0;
            DemandIndex = piece.DemandIndex;
            DemandExternalID = _demandPieces[piece.DemandIndex].ExternalId;
        }

        public void GetCut(int SheetIndex, int CutIndex, out int TopX, out int TopY, out int BottomX, out int BottomY, out int CutThickness, out int RepositoryIndex, out int RepositoryExternalID)
        {
            var cut = ReadSheet(SheetIndex, out RepositoryIndex, out RepositoryExternalID).Cuts[CutIndex];
            TopX = cut.TopX;
            TopY = cut.TopY;
            BottomX = cut.BottomX;
            BottomY = cut.BottomY;
            CutThickness = cut.Thickness;
        }

        public void GetWastePiece(int SheetIndex, int WasteIndex, out int TopX, out int TopY, out int BottomX, out int BottomY, out int RepositoryIndex, out int RepositoryExternalID)
        {
            var waste = ReadSheet(SheetIndex, out RepositoryIndex, out RepositoryExternalID).Waste[WasteIndex];
            TopX = waste.X;
            TopY = waste.Y;
            BottomX = waste.EndX;
            BottomY = waste.EndY;
        }

        /// <summary>
        /// Runs on the caller's thread and raises OnFinish once the results are in place.
        /// </summary>
        private void Run(int stages, Axis? firstAxis)
        {
            var packer = new GuillotinePacker(_demandPieces, _repositoryPieces, BladeWidth, stages, firstAxis,
                WasteType, OptimizationLevel, RandomSeed);
            _sheets = packer.Run();
            OnFinish?.Invoke();
        }

        private SheetLayout ReadSheet(int sheetIndex, out int repositoryIndex, out int repositoryExternalId)
        {
            var sheet = _sheets[sheetIndex];
            repositoryIndex = sheet.RepositoryIndex;
            repositoryExternalId = _repositoryPieces[sheet.RepositoryIndex].ExternalId;
            return sheet;
        }

        private static void Resize<T>(List<T> slots, int count) where T : new()
        {
            slots.Clear();
            for (var index = 0; index < count; index++)
            {
                slots.Add(new T());
            }
        }
    }
}
