/*
 * Builds a panel-saw job as one growing text buffer and writes it to a file. The constructor adds
 * the fixed header and the sheet definition. Each AddCut call then appends one cut as four blocks
 * in order: an opening block, a marking line, a cutting line and a closing block. The marking and
 * cutting coordinates are moved by half the blade width across the cut direction. Save appends the
 * fixed tail and writes everything out, so it is meant to be called once, after the last AddCut.
 * Every line is a numeric prefix and pipe-separated fields, joined with the environment's newline.
 */
using System.Globalization;
using System.IO;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.OptimizationRender.BaseRenderers.Cix
{
    /// <summary>
    /// One instance covers one optimized sheet. The instance holds state between calls, so it
    /// cannot be shared between sheets or reused after Save.
    /// </summary>
    public class CixDocument
    {
        /// <summary>
        /// Used only to look up the sheet's material name while the sheet block is written.
        /// </summary>
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly IUniqueOptimizedSheet _optimizedSheetResults;
        /// <summary>
        /// Supplies BladeWidth. It is halved for the coordinate shift and written unhalved in each
        /// cut's opening block.
        /// </summary>
        private readonly ISettingsOptimizer _optimizerSettings;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        /// <summary>
        /// Holds the whole document. Every Add method appends to the end, so the order of calls is
        /// the order of lines in the file.
        /// </summary>
        private string _content = "";
        /// <summary>
        /// Running handle for marking, cut-line and closing blocks. Each takes the next value, so
        /// the first block written gets the initial value plus one. The opening block from
        /// AddHeaderCutBegin takes none.
        /// </summary>
        private long _entityHandle = 90000000;


        /// <summary>
        /// All four dependencies are stored and used without null checks. A null one fails at its
        /// first use, which for the environment and the sheet is during this constructor.
        /// </summary>
        public CixDocument(IMaterials<ISheetMaterial> sheetMaterials, IUniqueOptimizedSheet optimizedSheetResults,
            ISettingsOptimizer optimizerSettings, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _sheetMaterials = sheetMaterials;
            _optimizedSheetResults = optimizedSheetResults;
            _optimizerSettings = optimizerSettings;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            // Runs before AddSheetData, so the header is always the first content and the sheet
            // definition always comes before any cut.
            AddCixHeader();
            AddSheetData(_optimizedSheetResults);
        }

        /// <summary>
        /// Any I/O error from opening or writing the file propagates to the caller. When it
        /// returns, the value is always true.
        /// </summary>
        public bool Save(string fileName)
        {
            var sw = new StreamWriter(fileName);
            // The tail is appended to _content before writing. A second Save on the same instance
            // would therefore write the tail twice.
            WriteCixFileTail();
            sw.Write(_content);
            sw.Close();

            return true;
        }

        private void WriteCixFileTail()
        {
            // Closes the job. The last line has no trailing newline, unlike every other block.
            _content += @"9991000035|PRODUCTION_JOB" + _lorlaLiaEnvironment.NewLine +
                        @"9991000039|PRODUCTION_JOB" + _lorlaLiaEnvironment.NewLine +
                        @"9991000036|SUBROUTINES|CUT_PARTS_NO_MLI";
        }

        /// <summary>
        /// Appends one complete cut and uses three handles, for the marking, the cut line and the
        /// closing block. On the first call these are the initial value plus 1, 2 and 3. The four
        /// calls must stay in this order because each block is appended where the previous one
        /// ends.
        /// </summary>
        public void AddCut(ICut cut)
        {
            // The opening block is the same for every cut apart from the blade width. It takes no
            // handle.
            AddHeaderCutBegin();
            AddHeaderMarking(cut);
            AddCutLine(cut);
            AddHeaderCutEnd();
        }

        /// <summary>
        /// Appends the block that ends a cut, tagged with a newly incremented handle.
        /// </summary>
        private void AddHeaderCutEnd()
        {
            // Increment before writing, so this block never shares a handle with the cut line just
            // written.
            _entityHandle++;
            _content += @"9991000000|CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|END" + _lorlaLiaEnvironment.NewLine +
                        @"9991000039|CUT" + _entityHandle.ToString(CultureInfo.InvariantCulture) + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ATTRIBUTE|CUTTING_TYPE|NULL" + _lorlaLiaEnvironment.NewLine;
        }

        /// <summary>
        /// Writes the marking line from the cut's top point. The coordinate across the cut
        /// direction is shifted by half the blade width.
        /// </summary>
        private void AddHeaderMarking(ICut cut)
        {
            _entityHandle++;
            string bottom, right;
            // The top X and Y go into the method's right and bottom parameters, and its outputs
            // land in the local right and bottom. For a vertical cut with TopX = BottomX = 500,
            // TopY = 0 and a blade width of 4, right becomes "502" and bottom becomes "0".
            ComputeValuesBottomRight(cut.TopX, cut.TopY, cut, out right, out bottom);
            // MARK_X is written from the local right and MARK_Y from the local bottom. With the
            // numbers above, that is MARK_X|502 and MARK_Y|0.
            _content += @"9991000000|CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000034|FUNCTION_LINE_MARKING" + _lorlaLiaEnvironment.NewLine +
                        @"9991000039|CUT" + _entityHandle.ToString(CultureInfo.InvariantCulture) + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|MARK_X|" + right + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|MARK_Y|" + bottom + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ATTRIBUTE|CUTTING_TYPE|NULL" + _lorlaLiaEnvironment.NewLine;
        }

        /// <summary>
        /// Writes the cutting line from the cut's bottom point, using the same half-blade shift as
        /// the marking line.
        /// </summary>
        private void AddCutLine(ICut cut)
        {
            _entityHandle++;
            string bottom, right;
            // For a horizontal cut with TopX = 0, BottomX = 1200, BottomY = 300 and a blade width
            // of 4, the shift is applied to the Y value. That gives bottom "302" and right "1200".
            ComputeValuesBottomRight(cut.BottomX, cut.BottomY, cut, out right, out bottom);

            // The first coordinate property takes the local bottom and END_X takes the local
            // right, which is 302 and 1200 in the example. The remaining property lines are fixed
            // text.
            _content += @"9991000000|CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000084|FUNCTION_LINE_CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000039|CUT" + _entityHandle.ToString(CultureInfo.InvariantCulture) + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|" + bottom + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|END_X|" + right + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOW_TORRENT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUTTING_ON_RIGHT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ATTRIBUTE|CUTTING_TYPE|NULL" + _lorlaLiaEnvironment.NewLine;
        }

        /// <summary>
        /// Turns a point into two invariant-culture strings and shifts exactly one of them by half
        /// the blade width. The choice depends on the cut's own orientation, not on the point
        /// passed in. Because of this, the marking line and the cut line of the same cut always
        /// shift the same axis.
        /// </summary>
        private void ComputeValuesBottomRight(double right, double bottom, ICut cut, out string rightS, out string bottomS)
        {
            // Both outputs are first set to the unshifted values. Only one is overwritten below,
            // so the other keeps its plain value.
            rightS = right.ToString(CultureInfo.InvariantCulture);
            bottomS = bottom.ToString(CultureInfo.InvariantCulture);

            // Computed on every call and never cached, so a change to BladeWidth shows up in cuts
            // added after it.
            var halfBladeWith = _optimizerSettings.BladeWidth / 2;
            double rightt, bottomt;
            // Only an exact match of TopX and BottomX selects this branch. Any difference at all,
            // however small, makes the cut take the other branch.
            if (cut.TopX == cut.BottomX)
            {
                // Vertical cut: the X value moves by half the blade. With X = 500 and a blade
                // width of 4, the result is 502.
                rightt = right + halfBladeWith;
                rightS = rightt.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // Every other cut: the Y value moves by half the blade. With Y = 300 and a blade
                // width of 4, the result is 302.
                bottomt = bottom + halfBladeWith;
                bottomS = bottomt.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Appends the opening block of a cut. Only two things vary in it: the interface
        /// identifier, which is written twice, and BladeWidth.
        /// </summary>
        private void AddHeaderCutBegin()
        {
            // The fixed identifier goes into INTERFACE_ID near the top of the block and into
            // INTERFACE_PART_NAME near its end. Both places always carry the same value.
            const string @interface = "Northwind Saw Systems";
            // BladeWidth is placed directly into the string in two properties, BEVELLED_ANGLE and
            // BLADE_WIDTH. These use the default conversion of its type rather than an explicit
            // culture.
            _content += @"9991000000|CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|INTERFACE_ID|" + @interface + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|BEGIN" + _lorlaLiaEnvironment.NewLine +
                        @"9991000046|CUTS_HELPERS" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|COORDINATE_SYSTEM_VERSION|2" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|CUT_ORDER|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|START_MARGIN_CUT_AS_DRAWN|-15" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|END_MARGIN_CUT_AS_DRAWN|-15" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|BEVELLED_ANGLE|" + _optimizerSettings.BladeWidth + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|CUTTING_ON_LEFT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|DOUBLE_CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|IS_CUT_BI_UNI" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|BEVELLED" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|ADDITIONAL_KEEP" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|MIN_MARGIN_CUT_ALLOWED" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|START_DELTA_LINE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|END_DELTA_LINE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|IS_SQUARING_CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|IS_NON_CONTOUR_CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|IS_PART_DIVISION_CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|TO_AUTO_CUT_CORNERS" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|WITH_FUNCT_COMP" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|IS_MARKING_LINE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|MARKING_Y_RIGHT_NUMBER_CHANGED" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|IMPORTANT_FOR_TIME_INTERFACE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|CUT_SIDE_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|CUT_BEVELLED_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|CUT_BEVELLED_FROM_DESTRUCTION_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|CUT_SIDE_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|CUT_BEVELLED_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|CUT_BEVELLED_FROM_DESTRUCTION_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|ALLOW_CUTTING_ON_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|ALLOW_CUTTING_ON_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|INTERFACE_GAP_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|INTERFACE_GAP_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|INTERFACE_TIME_GAP_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|INTERFACE_TIME_GAP_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|INTERFACE_PART_INDEX" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|CUT_INDEX" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|CUT_ORDER" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|CUT_TIME" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|CUT_COUNT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|TORRENT_LENGTH" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|START_MARGIN_CUT_AS_DRAWN" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|END_MARGIN_CUT_AS_DRAWN" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|IS_REGULAR_SCRAP" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|BLADE_WIDTH|" + _optimizerSettings.BladeWidth + @"|NULL" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|LOOP_SEQUENCE_INDEX" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|LOOP_START_INDEX" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|LOOP_END_INDEX" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|CUT_LOOP_INDEX" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|STACK_LAYERS_COUNT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_LEFT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_MOST_LEFT_ONE_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_RIGHT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_MOST_RIGHT_ONE_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_WITH_INTERFACE_RIGHT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_WITH_INTERFACE_LEFT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_WITH_INTERFACE_MOST_RIGHT_ONE_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_WITH_INTERFACE_MOST_LEFT_ONE_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|MARKING_ON_FIRST_BORDER_LINE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|NERSTING_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|FP_NAME" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_ANGLE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|BANDING_RIGHT_TYPE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|BANDING_LEFT_TYPE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUTTING_TYPE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_ORDER" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_TIME" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_COUNT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|TORRENT_LENGTH" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|NOTCHING_NEXT_OLD_STD" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|NOTCHING_PREV_OLD_STD" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|TO_CUT_CORNERS" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|INTERFACE_GAP_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|INTERFACE_GAP_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|INTERFACE_TIME_GAP_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|INTERFACE_TIME_GAP_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|INTERFACE_PART_INDEX" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_INDEX" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_SIDE_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_BEVELLED_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_BEVELLED_FROM_DESTRUCTION_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_SIDE_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_BEVELLED_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_BEVELLED_FROM_DESTRUCTION_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|CUT_LOOP_INDEX" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|STACK_LAYERS_COUNT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|INTERFACE_PART_NAME|" + @interface + @"|NULL" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_LEFT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_MOST_LEFT_ONE_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_RIGHT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_MOST_RIGHT_ONE_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_WITH_INTERFACE_RIGHT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_WITH_INTERFACE_LEFT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_WITH_INTERFACE_MOST_RIGHT_ONE_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|ALLOCATE_CHROME_SPACE_WITH_INTERFACE_MOST_LEFT_ONE_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|MARKING_ON_FIRST_BORDER_LINE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|EXIT_RIGHT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|EXIT_RIGHT_TYPE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|EXIT_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|EXIT_LEFT_TYPE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|RELATIVE_COORDINATES" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000| PROPERTY|ROTATE|SEGMENT_PRIORITY_LEFT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ATTRIBUTE|CUTTING_TYPE|NULL" + _lorlaLiaEnvironment.NewLine;
        }

        /// <summary>
        /// Writes the three fixed header lines. It is called once, from the constructor, before
        /// anything else.
        /// </summary>
        private void AddCixHeader()
        {
            _content += @"9991000000|HEADER|BEGIN" + _lorlaLiaEnvironment.NewLine +
                        @"9991000035|PRODUCTION_JOB" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|HEADER|END" + _lorlaLiaEnvironment.NewLine;
        }

        /// <summary>
        /// Appends the sheet definition: its dimensions, the fixed cut-helper lines, and the
        /// material name found by UID. Length is written as SPT_HEIGHT and Width as SPT_WIDTH.
        /// </summary>
        private void AddSheetData(IUniqueOptimizedSheet sheetResult)
        {
            var materialName = "";
            // Any exception in the lookup is swallowed and materialName keeps its initial value.
            // This covers a null Material, an unknown UID and a failed cast to ISheetMaterial. The
            // document is still built in these cases.
            try
            {
                // The result is cast explicitly to ISheetMaterial. If the object is not one, the
                // cast throws, and the catch below absorbs it.
                var oMat = (ISheetMaterial)_sheetMaterials.GetMaterialByUID(sheetResult.Material.MaterialUid);
                materialName = oMat.Name;
            }
            catch
            {
            }
            // The Size values are read outside the try. A null Size is therefore not caught here
            // and ends the constructor with an exception.
            _content += @"9991000000|SHEET_DEFINITION" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|SPT_HEIGHT|" + sheetResult.Size.Length + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|SPT_WIDTH|" + sheetResult.Size.Width + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|SPT_THICKNESS|" + sheetResult.Size.Thickness + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|SPT_ORIENTATION|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|SPT_SHAPE|1" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|END" + _lorlaLiaEnvironment.NewLine +
                        @"9991000046|CUTS_HELPERS" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|COORDINATE_SYSTEM_VERSION|2" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|CUTTING_TYPE|TOOL_DOES_CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|CUT_ORDER|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|BEGIN" + _lorlaLiaEnvironment.NewLine +
                        @"9991000046|CUTS_HELPERS" + _lorlaLiaEnvironment.NewLine;
            // The material name goes between fixed separators without any escaping. A name
            // containing a pipe character would add extra fields to this line.
            _content += @"9991000000|PROPERTY|SPT_MATERIAL|" + materialName + @"|NULL" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|COORDINATE_SYSTEM_VERSION|2" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|0" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|BEVELLED" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|BEVELLED_ANGLE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|BEVELLED_MASTER_VALUE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|ALLOW_TORRENT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|CUTTING_ON_LEFT_SIDE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|DOUBLE_CUT" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|ADDITIONAL_KEEP" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|MIN_MARGIN_CUT_ALLOWED" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|START_DELTA_LINE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|END_DELTA_LINE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|TO_AUTO_CUT_CORNERS" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|IS_MARKING_LINE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|MARKING_Y_RIGHT_NUMBER_CHANGED" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|IMPORTANT_FOR_TIME_INTERFACE" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|CUT_LOOP_INDEX" + _lorlaLiaEnvironment.NewLine +
                        @"9991000000|PROPERTY|ROTATE|STACK_LAYERS_COUNT" + _lorlaLiaEnvironment.NewLine;
        }
    }
}
