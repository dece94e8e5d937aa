/*
 * Splits a string lazily at a delimiter character, yielding each delimiter as its own segment and
 * each run between delimiters as a text segment that keeps only characters which parse as a number
 * on their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace EmbeddedResources
{
    class StringSegmenter : IEnumerable<Segment>
    {
        private readonly string text;
        private readonly char delimiter;

        public StringSegmenter(string text, char delimiter)
        {
            this.text = text;
            this.delimiter = delimiter;
        }

        public IEnumerator<Segment> GetEnumerator()
        {
            StringBuilder numberValueBuilder = new StringBuilder();
            String source = this.text;
            for (int i = 0; i < source.Length; i++)
            {
                var character = source[i];
                if (character == this.delimiter)
                {
                    // Only a non-empty run is flushed, so consecutive delimiters give no empty
                    // text segment: "1..2" with '.' yields "1", ".", ".", "2".
                    if (numberValueBuilder.Length > 0)
                    {
                        yield return new Segment(SegmentKind.Text, numberValueBuilder.ToString());
                        numberValueBuilder.Length = 0;
                    }
                    yield return new Segment(SegmentKind.Delimiter, character.ToString());
                }
                else
                {
                    // Other characters are dropped, so "1a2.3" with '.' yields "12", ".", "3".
                    if (IsNumber(character.ToString()))
                        numberValueBuilder.Append(character);
                }
            }
            // Emits the run after the final delimiter, or the whole kept text when no delimiter
            // occurs.
            if (numberValueBuilder.Length > 0)
            {
                yield return new Segment(SegmentKind.Text, numberValueBuilder.ToString());
                numberValueBuilder.Length = 0;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        static bool IsNumber(string value)
        {
            if (value != null)
            {
                double temp = 0;
                return Double.TryParse(value, out temp);
            }
            return false;
        }

    }

}
