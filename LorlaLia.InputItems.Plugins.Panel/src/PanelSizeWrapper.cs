/*
 * Copies a panel item's name, height and width strings, dimensions and material tag when it is
 * built.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelSizeWrapper :IPanelSizeWrapper
    {
        public PanelSizeWrapper (PanelInputItem item)
        {
            Name = item.Name;
          
                    // The panel's height string is stored as Length, so height maps to length
                    // here.
                    Length = item.HeightString;
            Width = item.WidthString;
            Dimensions = item.Dimensions;
            Tag = item.MaterialTag;
        }
        public string Name { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Dimensions { get; set; }
        public string Tag { get; set; }
    }
}
