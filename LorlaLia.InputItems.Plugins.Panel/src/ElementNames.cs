namespace LorlaLia.InputItems.Plugins.Panel
{
    /// <summary>
    /// The element names of a saved panel, as JobPanelInputItemXmlStringSerializer writes them.
    /// Older files kept the sheet material's name as LastKnownMaterialName.
    /// </summary>
    public static class ElementNames
    {
        public const string UID = "UID";
        public const string PANEL_NAME = "Name";
        public const string PANEL_WIDTH = "Width";
        public const string PANEL_HEIGHT = "Height";
        public const string PANEL_CANROTATE = "CanRotate";
        public const string PANEL_QUANTITY = "Quantity";
        public const string PANEL_EDGELENGTH1MATERIAL = "EdgeLength1MaterialUID";
        public const string PANEL_EDGELENGTH2MATERIAL = "EdgeLength2MaterialUID";
        public const string PANEL_EDGEWIDTH1MATERIAL = "EdgeWidth1MaterialUID";
        public const string PANEL_EDGEWIDTH2MATERIAL = "EdgeWidth2MaterialUID";
        public const string PANEL_EDGELENGTH1MATERIALNAME = "LastKnownEdgingLength1MaterialName";
        public const string PANEL_EDGELENGTH2MATERIALNAME = "LastKnownEdgingLength2MaterialName";
        public const string PANEL_EDGEWIDTH1MATERIALNAME = "LastKnownEdgingWidth1MaterialName";
        public const string PANEL_EDGEWIDTH2MATERIALNAME = "LastKnownEdgingWidth2MaterialName";
        public const string PANEL_NOTES = "Notes";
        public const string PANEL_MATERIAL = "MaterialUID";
        public const string PANEL_MATERIALNAME = "MaterialName";
        public const string PANEL_NOTE1 = "Note1";
        public const string PANEL_NOTE2 = "Note2";
        public const string PANEL_NOTE3 = "Note3";
        public const string PANEL_NOTE4 = "Note4";
        public const string PANEL_GROUP = "Group";
        public const string PANEL_REPORTTAGS = "ReportTags";
        public const string PANEL_INCLUDEEDGINGTHICKNESS = "IncludeEdgingThickness";
        public const string PANEL_HOLESWIDTH1 = "HolesWidth1";
        public const string PANEL_HOLESWIDTH2 = "HolesWidth2";
        public const string PANEL_HOLESLENGTH1 = "HolesLength1";
        public const string PANEL_HOLESLENGTH2 = "HolesLength2";
        public const string PANEL_GROOVINGWIDTH1 = "GroovingWidth1";
        public const string PANEL_GROOVINGWIDTH2 = "GroovingWidth2";
        public const string PANEL_GROOVINGLENGTH1 = "GroovingLength1";
        public const string PANEL_GROOVINGLENGTH2 = "GroovingLength2";
        public const string PANEL_MATERIALTAG = "MaterialTag";
        public const string PANEL_EDGELENGTH1TAG = "EdgingLength1Tag";
        public const string PANEL_EDGELENGTH2TAG = "EdgingLength2Tag";
        public const string PANEL_EDGEWIDTH1TAG = "EdgingWidth1Tag";
        public const string PANEL_EDGEWIDTH2TAG = "EdgingWidth2Tag";
        public const string LEGACY_PANEL_MATERIALNAME = "LastKnownMaterialName";
        public const string LEGACY_PANEL_EDGELENGTH1MATERIALNAME = PANEL_EDGELENGTH1MATERIALNAME;
        public const string LEGACY_PANEL_EDGELENGTH2MATERIALNAME = PANEL_EDGELENGTH2MATERIALNAME;
        public const string LEGACY_PANEL_EDGEWIDTH1MATERIALNAME = PANEL_EDGEWIDTH1MATERIALNAME;
        public const string LEGACY_PANEL_EDGEWIDTH2MATERIALNAME = PANEL_EDGEWIDTH2MATERIALNAME;
    }
}
