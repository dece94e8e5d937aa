/*
 * Pairs an edging material name with its dash pattern for one legend row. Both values are set only
 * in the constructor, and the backing fields are hidden from the debugger so that only the
 * properties show.
 */
using System.Diagnostics;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.OptimizedResults
{
    public class EdgingDashPatternViewModel : ViewModelBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDashPattern _pattern;

        public EdgingDashPatternViewModel(string name, IDashPattern pattern)
        {
            Name = name;
            Pattern = pattern;
        }

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public IDashPattern Pattern
        {
            get { return _pattern; }
            private set { _pattern = value; }
        }
    }
}
