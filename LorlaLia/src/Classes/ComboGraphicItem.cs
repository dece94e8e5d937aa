/*
 * Holds a name and an image string pair that is fixed by the constructor, since both setters are
 * private.
 */
using System.Windows;

namespace LorlaLia.Classes
{
    public class ComboGraphicItem
    {
        private string _Name;
        private string _Image;

        public ComboGraphicItem(string name, string image)
        {
            Name = name;
            Image = image;
        }

        public string Name
        {
            get { return _Name; }
            private set { _Name = value; }
        }

        public string Image
        {
            get { return _Image; }
            private set { _Image = value; }
        }
    }
}
