/*
 * Holds input panel defaults: minimum piece length and width, edging and rotation type codes as
 * ints, and which optional field groups the panel shows.
 */
using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Measurements;

namespace LorlaLia.Settings.Interfaces
{
    public interface IInputItemPanelSettings
    {
        double MinPieceLength { get; set; }
        double MinPieceWidth { get; set; }
        int PieceEdgingType { get; set; }
        int PieceRotationType { get; set; }
        bool PanelShowEdgingFields { get; set; }
        bool PanelShowHolesFields { get; set; }
        bool PanelShowGroovingFields { get; set; }
    }
}
