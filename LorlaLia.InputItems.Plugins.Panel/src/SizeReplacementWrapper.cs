/*
 * Pairs the text description of a panel size with numeric replacement dimensions. The string
 * properties read through to the wrapped size object on each access, while ReplacementLength and
 * ReplacementWidth are separate values that can be set.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class SizeReplacementWrapper : ISizeReplacementWrapper
    {
        private readonly IPanelSizeWrapper _sizeWrapper;

        /// <summary>
        /// The wrapper is not null-checked, so a null one fails only when a string property is
        /// first read.
        /// </summary>
        public SizeReplacementWrapper(IPanelSizeWrapper panelSizeWrapper, double length, double width)
        {
            _sizeWrapper = panelSizeWrapper;
            ReplacementLength=length;
            ReplacementWidth=width;
        }

        /// <summary>
        /// PanelSizeParser seeds these from the panel's Height and Width. Changing them leaves the
        /// Length and Width strings untouched.
        /// </summary>
        public double ReplacementLength { get; set; }
        public double ReplacementWidth { get; set; }
        public string Name
        {
            get
            {
                return _sizeWrapper.Name;
            }
        }

        public string Width
        {
            get
            {
                return _sizeWrapper.Width;
            }
        }

        public string Length
        {
            get
            {
                return _sizeWrapper.Length;
            }
        }

        public string Dimensions
        {
            get
            {
                return _sizeWrapper.Dimensions;
            }
        }

        public string Tag
        {
            get
            {
                return _sizeWrapper.Tag;
            }
        }
    }

}
