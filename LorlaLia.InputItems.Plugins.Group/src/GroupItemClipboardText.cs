/*
 * Serialises a group and, recursively, its child items as tab-separated clipboard rows. Each row
 * has 21 cells in the order that the group factory's clipboard reader expects, and a NUL character
 * separates the rows.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Group
{
    public class GroupItemClipboardText
    {
        /// <summary>
        /// The delimiter character for the clipboard format
        /// </summary>
        private const char Quote = '\t';
        public GroupItemClipboardText(string importKey)
        {
            this.ImportKey = importKey;
        }

        private readonly string ImportKey;
        public string Create(IGroupInputItem inputGroupInputItem, int importId, int importParentId)
        {
            string output = "";

            // The cells are 0 key, 1 name, 4 quantity, 5 notes, 19 import id and 20 parent id, and
            // every other cell stays empty.
            output = output + ImportKey + Quote;

            output = output + inputGroupInputItem.Name + Quote;

            output += Quote; // No Parent
            output += Quote; // No Processes

            output = output + inputGroupInputItem.Quantity + Quote;

            output = output + inputGroupInputItem.Notes + Quote;

            output += Quote; // No Dimension 1
            output += Quote; // No Dimension 2
            output += Quote; // No Dimension 3
            output += Quote; // No Masking
            output += Quote; // No Fuel Source Material
            output += Quote; // No Cut Edge Type
            output += Quote; // No Pre Heat Enabled
            output += Quote; // No Pierce Enabled
            output += Quote; // No Trial Cut
            output += Quote; // No Biaxial Angle
            output += Quote; // No Biaxial Side
            output += Quote; // No End Point Mode
            output += Quote; // No Source

            output = output + importId + Quote;
            output += importParentId;

            // Appends the default char, NUL, which ends this row before the child rows follow.
            output += new char();

            if (inputGroupInputItem.Level == Level.ParentChild)
            {
                // Nested groups become the parent of their children, and otherwise the children
                // keep the incoming parent id. For importId 5 with Level.ParentChild, two
                // children get ids 6 and 7 with parent 5.
                importParentId = importId;
            }

            foreach (IDisplayItem item in inputGroupInputItem.Items)
            {
                importId++;
                output += item.CreateClipboardText(importId, importParentId) + new char();
            }
                
            return output;
        }
    }
}
