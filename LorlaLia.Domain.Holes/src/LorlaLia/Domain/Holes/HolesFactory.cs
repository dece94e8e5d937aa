/*
 * Turns a hole listing into hole records. The parser splits the text into one string per hole,
 * empty strings are dropped, and each remaining string is read field by field through the format
 * interpreter. When the rotated flag is set, X takes the value read as Y and Y the value read as
 * X.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Holes.Interfaces;

namespace LorlaLia.Domain.Holes
{
    public class HolesFactory : IHolesFactory
    {
        private readonly IHolesParser _holesParser;

        private readonly IHolesFormatInterpreter _holesFormatInterpreter;

        public HolesFactory(IHolesParser holesParser, IHolesFormatInterpreter holesFormatInterpreter)
        {
            _holesFormatInterpreter = holesFormatInterpreter;
            _holesParser = holesParser;
        }

        /// <summary>
        /// Asks the interpreter once per property, always on the same hole text. For example,
        /// "10,20,5,8" with rotation set fills X from field "20" and Y from field "10".
        /// </summary>
        public IHole Create(string input, bool isRotated)
        {
            var hole = new Hole
                           {
                               X = !isRotated ? _holesFormatInterpreter.GetX(input) : _holesFormatInterpreter.GetY(input),
                               Y = isRotated ? _holesFormatInterpreter.GetX(input) : _holesFormatInterpreter.GetY(input),
                               Z = _holesFormatInterpreter.GetZ(input),
                               Diameter = _holesFormatInterpreter.GetDiameter(input)
                           };

            return hole;
        }

        public IEnumerable<IHole> Parse(string input, bool isRotated)
        {
            var result = new List<IHole>();

            var holes = _holesParser.GetHoles(input);

            foreach (var h in holes)
            {
                // Skips empty pieces, such as the one after a trailing semicolon, so "1,2;" yields
                // one hole.
                if (string.IsNullOrEmpty(h))
                    continue;

                var hole = Create(h, isRotated);

                result.Add(hole);
            }

            return result;
        }
    }
}
