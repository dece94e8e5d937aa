/*
 * Immutable pair of a token kind and its text, which LineParser switches on while splitting a
 * line.
 */
using System;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure
{
    public class LineToken
    {
        public LineToken(LineTokenTypes type, string value)
        {
            this.Value = value;
            this.Type = type;
        }

        public string Value { get; private set; }
        public LineTokenTypes Type { get; private set; }
    }
}
