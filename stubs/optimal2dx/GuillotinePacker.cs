// Stand-in for the optimal2dx COM optimizer: the managed engine that lays demand pieces out on stock
// sheets with guillotine cuts. It tries several greedy strategies and keeps the best result.
using System;
using System.Collections.Generic;
using System.Linq;

namespace optimal2dx
{
    /// <summary>
    /// Each sheet is divided into strips by full-length cuts in one direction; each strip is
    /// divided the other way, and so on, so every cut runs from edge to edge of its region. A
    /// strip is as thick as the first piece placed in it. The blade width separates neighbours
    /// but not a piece from the sheet's edge.
    /// </summary>
    internal sealed class GuillotinePacker
    {
        private readonly IList<DemandPiece> _demandPieces;
        private readonly IList<RepositoryPiece> _repositoryPieces;
        private readonly int _bladeWidth;
        private readonly int _stages;
        private readonly Axis? _firstAxis;
        private readonly int _wasteType;
        private readonly int _optimizationLevel;
        private readonly int _randomSeed;

        /// <param name="stages">The most cut directions a region may pass through; 0 sets no limit.</param>
        /// <param name="firstAxis">The axis the first cuts divide; null tries both.</param>
        public GuillotinePacker(IList<DemandPiece> demandPieces, IList<RepositoryPiece> repositoryPieces,
            int bladeWidth, int stages, Axis? firstAxis, int wasteType, int optimizationLevel, int randomSeed)
        {
            _demandPieces = demandPieces;
            _repositoryPieces = repositoryPieces;
            _bladeWidth = Math.Max(0, bladeWidth);
            _stages = Math.Max(0, stages);
            _firstAxis = firstAxis;
            _wasteType = wasteType;
            _optimizationLevel = optimizationLevel;
            _randomSeed = randomSeed;
        }

        public List<SheetLayout> Run()
        {
            var pieceTypes = GroupDemand();
            var sheetSizes = GroupRepository();
            List<SheetLayout> best = null;
            foreach (var strategy in Strategies(pieceTypes))
            {
                var sheets = new Attempt(this, strategy).Pack(sheetSizes);
                if (IsBetter(sheets, best))
                {
                    best = sheets;
                }
            }
            return best ?? new List<SheetLayout>();
        }

        /// <summary>
        /// Demand slots of the same size, rotation and priority are one piece type, holding the slot
        /// indexes in order. Slots with no area are left out, so they are never placed.
        /// </summary>
        private List<PieceType> GroupDemand()
        {
            return Enumerable.Range(0, _demandPieces.Count)
                .Where(index => _demandPieces[index].Length > 0 && _demandPieces[index].Width > 0)
                .GroupBy(index => new { _demandPieces[index].Length, _demandPieces[index].Width, _demandPieces[index].CanRotate, _demandPieces[index].Priority })
                .Select(group => new PieceType(group.Key.Length, group.Key.Width, group.Key.CanRotate, group.Key.Priority, group.ToList()))
                .ToList();
        }

        /// <summary>
        /// Repository slots of the same size and trims, each group listing its slot indexes in order.
        /// </summary>
        private List<List<int>> GroupRepository()
        {
            return Enumerable.Range(0, _repositoryPieces.Count)
                .Where(index => _repositoryPieces[index].UsableArea.SizeX > 0 && _repositoryPieces[index].UsableArea.SizeY > 0)
                .GroupBy(index => _repositoryPieces[index].UsableArea)
                .Select(group => group.ToList())
                .ToList();
        }

        /// <summary>
        /// Every combination of two piece orders, orientation and strip-filling rule and first cut
        /// direction, then OptimizationLevel / 5 random variations drawn from RandomSeed.
        /// </summary>
        private IEnumerable<Strategy> Strategies(List<PieceType> pieceTypes)
        {
            var axes = _firstAxis.HasValue ? new[] { _firstAxis.Value } : new[] { Axis.X, Axis.Y };
            var orders = new[]
            {
                Order(pieceTypes, type => type.Area),
                Order(pieceTypes, type => Math.Max(type.Length, type.Width))
            };
            foreach (var order in orders)
            {
                foreach (var axis in axes)
                {
                    foreach (var longSideAcross in new[] { true, false })
                    {
                        foreach (var bestFitInStrips in new[] { true, false })
                        {
                            yield return new Strategy(order, axis, longSideAcross, bestFitInStrips);
                        }
                    }
                }
            }

            var random = new Random(_randomSeed);
            for (var variation = 0; variation < _optimizationLevel / 5; variation++)
            {
                var order = Order(pieceTypes, type => type.Area * (0.5 + random.NextDouble()));
                yield return new Strategy(order, axes[random.Next(axes.Length)], random.Next(2) == 0, random.Next(2) == 0);
            }
        }

        /// <summary>
        /// Higher priority first, then the larger key; ties keep the demand order.
        /// </summary>
        private static List<PieceType> Order(List<PieceType> pieceTypes, Func<PieceType, double> key)
        {
            return pieceTypes.OrderByDescending(type => type.Priority).ThenByDescending(key).ToList();
        }

        /// <summary>
        /// More placed area wins, then less stock area used, then the waste rule: type 1 prefers the
        /// largest single offcut, other types the fewest cuts.
        /// </summary>
        private bool IsBetter(List<SheetLayout> candidate, List<SheetLayout> best)
        {
            if (best == null)
            {
                return true;
            }
            var placed = PlacedArea(candidate).CompareTo(PlacedArea(best));
            if (placed != 0)
            {
                return placed > 0;
            }
            var used = UsedArea(candidate).CompareTo(UsedArea(best));
            if (used != 0)
            {
                return used < 0;
            }
            if (_wasteType == 1)
            {
                return LargestWaste(candidate) > LargestWaste(best);
            }
            return candidate.Sum(sheet => sheet.Cuts.Count) < best.Sum(sheet => sheet.Cuts.Count);
        }

        private static long PlacedArea(IEnumerable<SheetLayout> sheets) =>
            sheets.SelectMany(sheet => sheet.Pieces).Sum(piece => piece.Box.Area);

        private long UsedArea(IEnumerable<SheetLayout> sheets) =>
            sheets.Sum(sheet => _repositoryPieces[sheet.RepositoryIndex].UsableArea.Area);

        private static long LargestWaste(IEnumerable<SheetLayout> sheets) =>
            sheets.SelectMany(sheet => sheet.Waste).Select(box => box.Area).DefaultIfEmpty(0).Max();

        private sealed class PieceType
        {
            public PieceType(int length, int width, bool canRotate, int priority, List<int> demandIndexes)
            {
                Length = length;
                Width = width;
                CanRotate = canRotate;
                Priority = priority;
                DemandIndexes = demandIndexes;
            }

            public int Length { get; }
            public int Width { get; }
            public bool CanRotate { get; }
            public int Priority { get; }
            public List<int> DemandIndexes { get; }
            public long Area => (long)Length * Width;
        }

        private sealed class Strategy
        {
            public Strategy(List<PieceType> order, Axis firstAxis, bool longSideAcross, bool bestFitInStrips)
            {
                Order = order;
                FirstAxis = firstAxis;
                LongSideAcross = longSideAcross;
                BestFitInStrips = bestFitInStrips;
            }

            public List<PieceType> Order { get; }
            public Axis FirstAxis { get; }

            /// <summary>
            /// For a new strip on the bare sheet: lay the piece's longer side across the strip, so
            /// the strip stays thin, rather than along the cut axis.
            /// </summary>
            public bool LongSideAcross { get; }

            /// <summary>
            /// Inside a strip: take the piece that fills most of the strip's thickness, rather than
            /// the first in order that fits.
            /// </summary>
            public bool BestFitInStrips { get; }
        }

        /// <summary>
        /// A piece type in one orientation; unrotated, its Length lies along X.
        /// </summary>
        private struct Candidate
        {
            public Candidate(int typeIndex, PieceType type, bool rotated)
            {
                TypeIndex = typeIndex;
                Rotated = rotated;
                SizeX = rotated ? type.Width : type.Length;
                SizeY = rotated ? type.Length : type.Width;
            }

            public int TypeIndex { get; }
            public bool Rotated { get; }
            public int SizeX { get; }
            public int SizeY { get; }

            public int Size(Axis axis) => axis == Axis.X ? SizeX : SizeY;
        }

        /// <summary>
        /// One greedy run of one strategy: fills sheet after sheet until no piece is left or none fits.
        /// </summary>
        private sealed class Attempt
        {
            private readonly GuillotinePacker _packer;
            private readonly List<PieceType> _types;
            private readonly Strategy _strategy;
            private int[] _taken;
            private SheetLayout _layout;

            public Attempt(GuillotinePacker packer, Strategy strategy)
            {
                _packer = packer;
                _types = strategy.Order;
                _strategy = strategy;
                _taken = new int[_types.Count];
            }

            /// <summary>
            /// For each next sheet every stock size still available is tried, and the one whose
            /// layout covers the largest share of it is used.
            /// </summary>
            public List<SheetLayout> Pack(List<List<int>> sheetSizes)
            {
                var unused = sheetSizes.Select(group => new Queue<int>(group)).ToList();
                var sheets = new List<SheetLayout>();
                while (_taken.Where((count, typeIndex) => count < _types[typeIndex].DemandIndexes.Count).Any())
                {
                    SheetLayout bestLayout = null;
                    int[] bestTaken = null;
                    Queue<int> bestSize = null;
                    var bestShare = 0.0;
                    var takenBefore = _taken;
                    foreach (var size in unused.Where(queue => queue.Count > 0))
                    {
                        _taken = (int[])takenBefore.Clone();
                        var layout = FillSheet(size.Peek());
                        var usable = _packer._repositoryPieces[size.Peek()].UsableArea.Area;
                        var share = (double)PlacedArea(new[] { layout }) / usable;
                        if (layout.Pieces.Count > 0 && share > bestShare)
                        {
                            bestLayout = layout;
                            bestTaken = _taken;
                            bestSize = size;
                            bestShare = share;
                        }
                    }
                    if (bestLayout == null)
                    {
                        break;
                    }
                    _taken = bestTaken;
                    bestSize.Dequeue();
                    sheets.Add(bestLayout);
                }
                return sheets;
            }

            private SheetLayout FillSheet(int repositoryIndex)
            {
                _layout = new SheetLayout(repositoryIndex);
                var area = _packer._repositoryPieces[repositoryIndex].UsableArea;
                FillRegion(area, _strategy.FirstAxis, _packer._stages, null);
                return _layout;
            }

            /// <summary>
            /// Divides the region into strips stacked along the axis. Each strip takes its thickness
            /// from its first piece (lead, when the caller already chose one) and is filled by
            /// dividing it the other way, until stagesLeft reaches 1: then a strip holds its one
            /// piece and the rest is trimmed off. What no piece fits into is waste.
            /// </summary>
            private void FillRegion(Box region, Axis axis, int stagesLeft, Candidate? lead)
            {
                var across = Other(axis);
                var isStrip = lead.HasValue;
                var end = region.Start(axis) + region.Size(axis);
                var position = region.Start(axis);
                while (position < end)
                {
                    var piece = lead ?? ChooseLead(end - position, region.Size(across), axis, isStrip);
                    lead = null;
                    if (!piece.HasValue)
                    {
                        break;
                    }
                    var thickness = piece.Value.Size(axis);
                    var kerf = AddCut(region, axis, position + thickness, end);
                    var strip = region.Slice(axis, position, thickness);
                    if (piece.Value.Size(across) == region.Size(across))
                    {
                        Place(piece.Value, strip);
                    }
                    else if (stagesLeft == 1)
                    {
                        Place(piece.Value, strip.Slice(across, strip.Start(across), piece.Value.Size(across)));
                        var rest = strip.Start(across) + piece.Value.Size(across);
                        var restEnd = strip.Start(across) + strip.Size(across);
                        rest += AddCut(strip, across, rest, restEnd);
                        AddWaste(strip, across, rest, restEnd);
                    }
                    else
                    {
                        FillRegion(strip, across, stagesLeft == 0 ? 0 : stagesLeft - 1, piece);
                    }
                    position += thickness + kerf;
                }
                AddWaste(region, axis, position, end);
            }

            /// <summary>
            /// The first fitting piece type in order, or inside a strip with BestFitInStrips the one
            /// that fills most of the strip's thickness (acrossRoom).
            /// </summary>
            private Candidate? ChooseLead(int alongRoom, int acrossRoom, Axis axis, bool isStrip)
            {
                var across = Other(axis);
                Candidate? best = null;
                for (var typeIndex = 0; typeIndex < _types.Count; typeIndex++)
                {
                    var type = _types[typeIndex];
                    if (_taken[typeIndex] == type.DemandIndexes.Count)
                    {
                        continue;
                    }
                    foreach (var candidate in Orientations(typeIndex, type))
                    {
                        if (candidate.Size(axis) > alongRoom || candidate.Size(across) > acrossRoom)
                        {
                            continue;
                        }
                        if (!best.HasValue || IsPreferred(candidate, best.Value, axis, isStrip))
                        {
                            best = candidate;
                        }
                    }
                    if (best.HasValue && (!isStrip || !_strategy.BestFitInStrips || best.Value.Size(across) == acrossRoom))
                    {
                        return best;
                    }
                }
                return best;
            }

            private bool IsPreferred(Candidate candidate, Candidate best, Axis axis, bool isStrip)
            {
                var across = Other(axis);
                if (isStrip || _strategy.LongSideAcross)
                {
                    return candidate.Size(across) > best.Size(across);
                }
                return candidate.Size(axis) > best.Size(axis);
            }

            private static IEnumerable<Candidate> Orientations(int typeIndex, PieceType type)
            {
                yield return new Candidate(typeIndex, type, false);
                if (type.CanRotate && type.Length != type.Width)
                {
                    yield return new Candidate(typeIndex, type, true);
                }
            }

            private void Place(Candidate candidate, Box box)
            {
                var demandIndex = _types[candidate.TypeIndex].DemandIndexes[_taken[candidate.TypeIndex]++];
                _layout.Pieces.Add(new PlacedPiece(demandIndex, box, candidate.Rotated));
            }

            /// <summary>
            /// A cut across the region at position along the axis, unless the region ends there.
            /// Returns the kerf taken, no more than what is left.
            /// </summary>
            private int AddCut(Box region, Axis axis, int position, int end)
            {
                if (position >= end)
                {
                    return 0;
                }
                var thickness = Math.Min(_packer._bladeWidth, end - position);
                _layout.Cuts.Add(axis == Axis.X
                    ? new CutLine(position, region.Y, position, region.EndY, thickness)
                    : new CutLine(region.X, position, region.EndX, position, thickness));
                return thickness;
            }

            private void AddWaste(Box region, Axis axis, int position, int end)
            {
                if (position < end)
                {
                    _layout.Waste.Add(region.Slice(axis, position, end - position));
                }
            }

            private static Axis Other(Axis axis) => axis == Axis.X ? Axis.Y : Axis.X;
        }
    }
}
