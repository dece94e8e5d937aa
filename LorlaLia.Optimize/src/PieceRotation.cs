using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class PieceRotation : IPieceRotation
    {
        /// <summary>
        /// A piece that may turn only where there is no grain keeps its direction on a sheet with
        /// grain.
        /// </summary>
        public Rotate DetermineWhetherPieceCanRotate(CanRotateOptions pieceCanRotate, bool sheetHasGrain)
        {
            switch (pieceCanRotate)
            {
                case CanRotateOptions.Yes:
                    return Rotate.Yes;
                case CanRotateOptions.IfNoGrain:
                    return sheetHasGrain ? Rotate.No : Rotate.Yes;
                default:
                    return Rotate.No;
            }
        }
    }
}
