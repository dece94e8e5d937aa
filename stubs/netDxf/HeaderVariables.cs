// Stand-in for netDxf's HeaderVariables (netDxf 1.x/2.x), which no package source here serves: the drawing's
// creation and update times, written to the HEADER section.
using System;

namespace netDxf.Header
{
    public class HeaderVariables
    {
        public DateTime TdCreate { get; set; }

        public DateTime TduCreate { get; set; }

        public DateTime TdUpdate { get; set; }

        public DateTime TduUpdate { get; set; }
    }
}
