using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LorlaLia.InfraStructure.Xaml
{
    /// <summary>
    /// Loads an image file at a given decode width, either in its own colours or converted to grey.
    /// </summary>
    public class BitmapImageSourceColourAdjuster
    {
        public ImageSource NormalColour(string path, int decodePixelWidth)
        {
            var image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(path, UriKind.RelativeOrAbsolute);
            image.DecodePixelWidth = decodePixelWidth;
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            image.Freeze();
            return image;
        }

        public ImageSource GreyColour(string path, int decodePixelWidth, double alphaThreshold)
        {
            var grey = new FormatConvertedBitmap((BitmapSource)NormalColour(path, decodePixelWidth), PixelFormats.Gray8, null, alphaThreshold);
            grey.Freeze();
            return grey;
        }
    }
}
