// Part of the netDxf stand-in (netDxf 1.x/2.x is served by no package source here): writes DXF group code/value
// pairs, one line each, numbers in the invariant culture and text outside ASCII as \U+XXXX.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace netDxf
{
    internal class DxfWriter
    {
        private readonly TextWriter _writer;

        public DxfWriter(TextWriter writer)
        {
            _writer = writer;
        }

        public void Pair(int code, string value)
        {
            _writer.WriteLine(code.ToString(CultureInfo.InvariantCulture).PadLeft(3));
            var text = new StringBuilder();
            foreach (var c in value)
            {
                text.Append(c < 128 ? c.ToString() : "\\U+" + ((int)c).ToString("X4"));
            }
            _writer.WriteLine(text.ToString());
        }

        public void Pair(int code, int value)
        {
            Pair(code, value.ToString(CultureInfo.InvariantCulture).PadLeft(6));
        }

        public void Pair(int code, double value)
        {
            Pair(code, value.ToString("0.0###############", CultureInfo.InvariantCulture));
        }

        public void Point(int code, Vector3 point)
        {
            Pair(code, point.X);
            Pair(code + 10, point.Y);
            Pair(code + 20, point.Z);
        }

        /// <summary>
        /// A date header variable as a Julian day number plus the fraction of the day (1721426 is 1 January of year 1).
        /// </summary>
        public void Date(string name, DateTime date)
        {
            Pair(9, name);
            Pair(40, 1721426 + (date - DateTime.MinValue).TotalDays);
        }
    }
}
