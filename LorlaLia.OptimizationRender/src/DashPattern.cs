/*
 * Holds one dash pattern under a UID. The constructor copies the given lengths into a private
 * list, so later changes to the source sequence do not reach it, and DashesCollection wraps them
 * in a new WPF DoubleCollection on each read.
 */
using System.Collections.Generic;
using System.Windows.Media;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class DashPattern : IDashPattern
    {
        private string _uid;

        private readonly List<double> _dashes;

        public DashPattern(string uid, IEnumerable<double> pattern)
        {
            _dashes = new List<double>();
            foreach (var p in pattern)
            {
                _dashes.Add(p);
            }
            UID = uid;
        }

        public string UID
        {
            get { return _uid; }
            private set { _uid = value; }
        }

        public IEnumerable<double> Dashes
        {
            get { return _dashes; }
        }

        public IEnumerable<double> DashesCollection
        {
            get { return new DoubleCollection(Dashes); }
        }
    }
}
