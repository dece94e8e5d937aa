// Stand-in for the optimal2dx COM optimizer: the small value types its managed guillotine engine works with.
using System.Collections.Generic;

namespace optimal2dx
{
    /// <summary>
    /// The direction in which a region is divided: strips stacked along X are separated by cuts
    /// at a constant X, strips stacked along Y by cuts at a constant Y.
    /// </summary>
    internal enum Axis
    {
        X,
        Y
    }

    /// <summary>
    /// An axis-aligned rectangle on a sheet; X and Y are its corner nearest the origin.
    /// </summary>
    internal struct Box
    {
        public Box(int x, int y, int sizeX, int sizeY)
        {
            X = x;
            Y = y;
            SizeX = sizeX;
            SizeY = sizeY;
        }

        public int X { get; }
        public int Y { get; }
        public int SizeX { get; }
        public int SizeY { get; }
        public int EndX => X + SizeX;
        public int EndY => Y + SizeY;
        public long Area => (long)SizeX * SizeY;

        public int Start(Axis axis) => axis == Axis.X ? X : Y;

        public int Size(Axis axis) => axis == Axis.X ? SizeX : SizeY;

        /// <summary>
        /// The part of this box between from and from + size along the axis, at full extent across it.
        /// </summary>
        public Box Slice(Axis axis, int from, int size) =>
            axis == Axis.X ? new Box(from, Y, size, SizeY) : new Box(X, from, SizeX, size);
    }

    /// <summary>
    /// One demand slot: a single piece to cut. A slot never set keeps zero sizes and is never placed.
    /// </summary>
    internal sealed class DemandPiece
    {
        public int Length { get; set; }
        public int Width { get; set; }
        public bool CanRotate { get; set; }
        public int ExternalId { get; set; }
        public int Priority { get; set; }
    }

    /// <summary>
    /// One repository slot: a single stock sheet that may be used once.
    /// </summary>
    internal sealed class RepositoryPiece
    {
        public int Length { get; set; }
        public int Width { get; set; }
        public int TrimTop { get; set; }
        public int TrimLeft { get; set; }
        public int TrimBottom { get; set; }
        public int TrimRight { get; set; }
        public int ExternalId { get; set; }
        public int Priority { get; set; }
        public int NumberOfHoles { get; set; }

        /// <summary>
        /// The part of the sheet inside the trims: X from TrimTop along the Length, Y from TrimLeft
        /// along the Width.
        /// </summary>
        public Box UsableArea =>
            new Box(TrimTop, TrimLeft, Length - TrimTop - TrimBottom, Width - TrimLeft - TrimRight);
    }

    internal sealed class PlacedPiece
    {
        public PlacedPiece(int demandIndex, Box box, bool rotated)
        {
            DemandIndex = demandIndex;
            Box = box;
            Rotated = rotated;
        }

        public int DemandIndex { get; }
        public Box Box { get; }
        public bool Rotated { get; }
    }

    /// <summary>
    /// A straight guillotine cut from (TopX, TopY) to (BottomX, BottomY); the kerf starts at the
    /// line and is Thickness wide.
    /// </summary>
    internal sealed class CutLine
    {
        public CutLine(int topX, int topY, int bottomX, int bottomY, int thickness)
        {
            TopX = topX;
            TopY = topY;
            BottomX = bottomX;
            BottomY = bottomY;
            Thickness = thickness;
        }

        public int TopX { get; }
        public int TopY { get; }
        public int BottomX { get; }
        public int BottomY { get; }
        public int Thickness { get; }
    }

    /// <summary>
    /// The cutting plan of one used stock sheet.
    /// </summary>
    internal sealed class SheetLayout
    {
        public SheetLayout(int repositoryIndex)
        {
            RepositoryIndex = repositoryIndex;
        }

        public int RepositoryIndex { get; }
        public List<PlacedPiece> Pieces { get; } = new List<PlacedPiece>();
        public List<CutLine> Cuts { get; } = new List<CutLine>();
        public List<Box> Waste { get; } = new List<Box>();
    }
}
