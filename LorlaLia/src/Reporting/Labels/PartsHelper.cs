/*
 * Builds the edge-banding phrases printed on part labels from four edge values and four material
 * names. Each method counts an edge as banded when its value is above zero. It merges a pair's two
 * material names into one when they are equal, or else joins them with the localised And text. The
 * counts, localised words and materials are then put together into one string. All three methods
 * are static and share no state.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;
using LorlaLia.Properties;
namespace LorlaLia.Reporting.Labels
{
    public class PartsHelper
    {
        /// <summary>
        /// Sorts the four edges into long edges (vCount) and short edges (hCount) by comparing
        /// Length with Width. Example: Length 600, Width 400, left, right and top banded, all
        /// materials Oak: vCount is 2 and hCount is 1, and the all-same branch builds 2, the L
        /// text, And, 1, the S text, Color and Oak.
        /// </summary>
        public static string GetEdgingLongShort(double Length, double Width, double EdgedLeft, double EdgedRight, double EdgedTop, double EdgedBottom, string EdgingLeftMaterial, string EdgingRightMaterial, string EdgingTopMaterial, string EdgingBottomMaterial)
        {
            string s = "";
            // A square part, with Length equal to Width, takes the else branch, so its left and
            // right edges count as short.
            bool longer = Length > Width ? true : false;  // is verticle
            int hCount = 0;
            int vCount = 0;
            if (longer)    //longer: Length,width
            {
                // When the part is longer than wide, left and right run along the length and count
                // as long edges; otherwise top and bottom do.
                if (EdgedLeft > 0) vCount++; if (EdgedRight > 0) vCount++;

                if (EdgedTop > 0) hCount++;
                if (EdgedBottom > 0) hCount++;
            }
            else    //shorter: Length,width
            {
                if (EdgedLeft > 0) hCount++;
                if (EdgedRight > 0) hCount++;
                if (EdgedTop > 0) vCount++;
                if (EdgedBottom > 0) vCount++;
            }

            // Each group's material text is one name when both edges share it, or else both names
            // joined by the localised And. When one name is null (or, in the else branch for top
            // and bottom, the None text), the And is left out.
            string verticalColor = "";
            string horizontalColor = "";

            if (longer)
            {
                if (EdgingLeftMaterial == EdgingRightMaterial)
                    verticalColor = EdgingLeftMaterial;
                else
                {
                    string And = "";
                    if (EdgingLeftMaterial != null && EdgingRightMaterial != null)
                        And = (" " + LorlaLia.Properties.Resources.And + " ");
                    verticalColor = EdgingLeftMaterial + And + EdgingRightMaterial;
                }

                if (EdgingTopMaterial == EdgingBottomMaterial)   // both top & bottom are of same color
                    horizontalColor = EdgingTopMaterial;
                else
                {
                    string And = "";
                    if (EdgingTopMaterial != null && EdgingBottomMaterial != null)
                        And = (" " + LorlaLia.Properties.Resources.And + " ");
                    horizontalColor = EdgingTopMaterial + And + EdgingBottomMaterial;
                }
            }
            else
            {
                if (EdgingLeftMaterial == EdgingRightMaterial)
                    horizontalColor = EdgingLeftMaterial;
                else
                {
                    string And = "";
                    if (EdgingLeftMaterial != null && EdgingRightMaterial != null)
                        And = (" " + LorlaLia.Properties.Resources.And + " ");
                    horizontalColor = EdgingLeftMaterial + And + EdgingRightMaterial;
                }

                if (EdgingTopMaterial == EdgingBottomMaterial)   // both top & bottom are of same color
                    verticalColor = EdgingTopMaterial;
                else
                {
                    string And = "";
                    if (EdgingTopMaterial != LorlaLia.Properties.Resources.None && EdgingBottomMaterial != LorlaLia.Properties.Resources.None)
                        And = (" " + LorlaLia.Properties.Resources.And + " ");
                    verticalColor = EdgingTopMaterial + And + EdgingBottomMaterial;
                }
            }

            // This suffix follows the long-edge colour only when short edges come after it.
            string EdgingVerticalColorOrAndColor = "";
            if (vCount> 0 && hCount > 0)
                EdgingVerticalColorOrAndColor = (" " + LorlaLia.Properties.Resources.And + " ");

            // If no edge value is positive, the label uses the no-edging text, whatever the
            // materials are.
            if (vCount == 0 && hCount == 0)
            {
                s = LorlaLia.Properties.Resources.NoEdging;
            }
            else
            {
                // This is true only when all four materials are equal, nulls included; the
                // material is then named once at the end instead of once per group.
                if (EdgingLeftMaterial == EdgingRightMaterial && EdgingTopMaterial == EdgingBottomMaterial && EdgingLeftMaterial == EdgingTopMaterial
                    && EdgingRightMaterial == EdgingBottomMaterial && EdgingLeftMaterial == EdgingBottomMaterial && EdgingRightMaterial == EdgingTopMaterial)  // all four edging is of same type
                {
                    if (vCount > 0) s = s + vCount + LorlaLia.Properties.Resources.L + (hCount > 0 ? "" : " " + LorlaLia.Properties.Resources.Color + " " + EdgingLeftMaterial);
                    if (hCount > 0)
                    {
                        if (vCount > 0) s = s + " " + LorlaLia.Properties.Resources.And + " " + hCount + LorlaLia.Properties.Resources.S + " " + LorlaLia.Properties.Resources.Color + " " + EdgingLeftMaterial;
                        else s = s + hCount + LorlaLia.Properties.Resources.S + " " + LorlaLia.Properties.Resources.Color + " " + EdgingLeftMaterial;
                    }
                }
                else    // atleast two edging are diff
                {
                    if (vCount > 0) s = s + vCount + LorlaLia.Properties.Resources.L + " " + LorlaLia.Properties.Resources.Color + " " + verticalColor + EdgingVerticalColorOrAndColor;
                    if (hCount > 0) s = s + hCount + LorlaLia.Properties.Resources.S + " " + LorlaLia.Properties.Resources.Color + " " + horizontalColor;
                }
            }
            // Removes every occurrence of the None text, so edges with that material leave no name
            // in the label.
            s = s.Replace(LorlaLia.Properties.Resources.None, "");
            return s;
        }

        /// <summary>
        /// Unlike GetEdgingLongShort, this always counts left and right as lCount and top and
        /// bottom as wCount, whatever Length and Width are. Example: EdgedLeft 1 and EdgedTop 1,
        /// others 0, gives lCount 1 and wCount 1, so both segments are written, joined by And2.
        /// </summary>
        public static string GetEdgingLengthWidth(double Length, double Width, long EdgedLeft, long EdgedRight, long EdgedTop, long EdgedBottom, string EdgingLeftMaterial, string EdgingRightMaterial, string EdgingTopMaterial, string EdgingBottomMaterial)
        {
            string s = "";

            int lCount = 0;
            int wCount = 0;

            if (EdgedLeft > 0) lCount++;
            if (EdgedRight > 0) lCount++;

            if (EdgedTop > 0) wCount++;
            if (EdgedBottom > 0) wCount++;


            string lengthColor = "";
            string widthColor = "";

            if (EdgingLeftMaterial == EdgingRightMaterial)
                lengthColor = EdgingLeftMaterial;
            else
            {
                string And = ""; 
                if (EdgingLeftMaterial != null && EdgingRightMaterial != null)
                    And = (" " + LorlaLia.Properties.Resources.And + " ");
                lengthColor = EdgingLeftMaterial + And + EdgingRightMaterial;
            }

            if (EdgingTopMaterial == EdgingBottomMaterial)   // both top & bottom are of same color
                widthColor = EdgingTopMaterial;
            else
            {
                string And = "";
                if (EdgingTopMaterial != null && EdgingBottomMaterial != null)
                    And = (" " + LorlaLia.Properties.Resources.And + " ");
                widthColor = EdgingTopMaterial + And + EdgingBottomMaterial;
            }

            string And2 = "";
            if (lCount > 0 && wCount > 0)
                And2 = (" " + LorlaLia.Properties.Resources.And + " ");

            if (lCount > 0)
                s = s + lCount + " " + LorlaLia.Properties.Resources.Color + " " + LorlaLia.Properties.Resources.Length + " " + LorlaLia.Properties.Resources.Color + " " + lengthColor + And2;

            if (wCount > 0)
                s = s + wCount + " " + LorlaLia.Properties.Resources.Color + " " + LorlaLia.Properties.Resources.Width + " " + LorlaLia.Properties.Resources.Color + " " + widthColor;

            // When nothing is banded, s stays empty and becomes the no-edging text; the None text
            // is not removed in this method.
            if (s == "")
                s = LorlaLia.Properties.Resources.NoEdging;

            return s;
        }

        // EdgedLeft Top
        public static string GetEdgingDetails(double EdgedLeftorTop, double EdgedRightorBottom, string EdgingLeftorTopMaterial, string EdgingRightorBottomMaterial)
        {
            // Formats one edge pair as its materials in parentheses: Oak and Ash give (Oak And
            // Ash) with the localised And, and two nulls give (). The string is built from the
            // material names alone.
            int hCount = 0;
            if (EdgedLeftorTop > 0) hCount++;
            if (EdgedRightorBottom > 0) hCount++;

            string s = "";
            string And = "";
            if (EdgingLeftorTopMaterial != null && EdgingRightorBottomMaterial != null)
                And = " " + LorlaLia.Properties.Resources.And + " ";
            s = EdgingLeftorTopMaterial + And + EdgingRightorBottomMaterial;
            // Each None text is replaced by the literal VSC, not dropped as in GetEdgingLongShort.
            s = s.Replace(LorlaLia.Properties.Resources.None, "VSC");
            return "(" + s + ")";
        }
    }
}
