/*
 * Stores a piece layout's name and symbol, assigned once in the constructor; private setters leave
 * both read-only to callers through IPieceLayoutInfo.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class PieceLayoutInfo : IPieceLayoutInfo
    {
        private string _Name { get; set; }
        private string _Symbol { get; set; }
        /// <summary>
        /// Arguments are stored unchecked, so null stays null.
        /// </summary>
        public PieceLayoutInfo(string layoutName,string symbol)
        {
            LayoutName = layoutName;
            Symbol = symbol;
        }
        public string LayoutName
        {
            get { return _Name; }
            private set { _Name = value; }
        }

        public string Symbol
        {
            get { return _Symbol; }
            private set { _Symbol = value; }
        }
    }
}
