/*
 * Lists the kinds of column an import can map to, each with a fixed integer value.
 */
namespace LorlaLia.Settings.Interfaces
{
    public enum ImportColumnType
    {
        /// <summary>
        /// Values run from 0 to 34 with no gaps. Type takes 0, which is also the value of
        /// default(ImportColumnType).
        /// </summary>
        Type = 0,

        Name = 1,

        Length = 2,

        Width = 3,
     
        Quantity = 4,

        Notes = 5,

        CanRotate = 6,

        Material = 7,
      
        /// <summary>
        /// The edging, holes and grooving kinds each come in four sides: two lengths and two
        /// widths.
        /// </summary>
        EdgingLength1 = 8,

        EdgingLength2 = 9,

        EdgingWidth1 = 10,

        EdgingWidth2 = 11,

        IncludeEdgingThickness = 12,

        Note1 = 13,

        Note2 = 14,

        Note3 = 15,

        Note4 = 16,

        Group = 17,

        ReportTags = 18,

        ImportId = 19,

        ParentId = 20,

        LibraryItemName = 21,
    
        HolesLength1 = 22,
    
        HolesLength2 = 23,
   
        HolesWidth1 = 24,
   
        HolesWidth2 = 25,

        GroovingLength1 = 26,

        GroovingLength2 = 27,

        GroovingWidth1 = 28,

        GroovingWidth2 = 29,

        /// <summary>
        /// Tag kinds 30 to 34 pair with Material and the four edging columns.
        /// </summary>
        MaterialTag = 30,

        EdgingLength1Tag = 31,

        EdgingLength2Tag = 32,

        EdgingWidth1Tag = 33,

        EdgingWidth2Tag = 34
    }
}
