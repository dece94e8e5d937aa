/*
 * Describes selectable visual themes as a name, a display string and a value holding a XAML
 * resource path. Two built-in themes are created once as static instances, and the shared list
 * returns those same objects. So Theme.LorlaLia and Themes[0] are one object.
 */
using System.Collections.Generic;

namespace LorlaLia.Themes
{
    public class Theme : ITheme
    {
        private static Theme lorlaLia = new Theme("LorlaLia", "LorlaLia", @"/Common/CommonSettings/Themes/LorlaLia.xaml");
        private static Theme classic = new Theme("LorlaLiaClassic", "LorlaLia Classic", @"/Common/CommonSettings/Themes/LorlaLiaClassic.xaml");

        /// <summary>
        /// Static fields are initialized in textual order, so both themes exist before this list is
        /// built; declaring the list first would fill it with nulls.
        /// </summary>
        private static List<Theme> themes = new List<Theme>
        {
            lorlaLia,
            classic
        };

        /// <summary>
        /// Starts every property as an empty string, so none is null until it is assigned.
        /// </summary>
        public Theme()
        {
            this.Name = "";
            this.DisplayString = "";
            this.Value = "";
        }
        public Theme(string name, string displayString, string value)
        {
            this.Name = name;
            this.DisplayString = displayString;
            this.Value = value;
        }

        public string Name { get; set; }

        public string DisplayString { get; set; }

        public string Value { get; set; }

        public static List<Theme> Themes
        {
            get { return themes; }
        }

        public static Theme LorlaLia 
        {
            get { return lorlaLia; }
        }

        public static Theme LorlaLiaClassic            
        {
            get { return classic; }
        }
    }
}
