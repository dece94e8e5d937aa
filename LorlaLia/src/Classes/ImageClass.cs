/*
 * Saves a WPF canvas as a PNG file. SaveCanvas lays out and renders the canvas into a bitmap, then
 * SaveRTBAsPNG encodes that bitmap as a single PNG frame and writes it to disk.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LorlaLia.Classes
{
    public class ImageClass
    {
        public ImageClass()
        {
        }

        public static void SaveCanvas(Canvas canvas, int dpi, string filename)
        {
            // Relies on the canvas having explicit Width and Height, and Measure and Arrange run
            // layout at that size before rendering.
            Size size = new Size(canvas.Width, canvas.Height);
            canvas.Measure(size);
            canvas.Arrange(new Rect(size));

            // Pixel dimensions are Width and Height truncated to int whatever the dpi, and Pbgra32
            // keeps alpha so transparent areas stay transparent in the PNG. Example: a canvas
            // 300.7 wide gives a bitmap 300 pixels wide.
            RenderTargetBitmap renderTargetBitmap =  new RenderTargetBitmap((int)canvas.Width, (int)canvas.Height, dpi, dpi, PixelFormats.Pbgra32);

            renderTargetBitmap.Render(canvas);
            SaveRTBAsPNG(renderTargetBitmap, filename);
        }

        public static void SaveRTBAsPNG(RenderTargetBitmap bmp, string filename)
        {
            var enc = new System.Windows.Media.Imaging.PngBitmapEncoder();
            enc.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmp));

            // File.Create overwrites any existing file of that name, and the using block closes
            // the stream once the encoder has written to it.
            using (var stm = System.IO.File.Create(filename))
            {
                enc.Save(stm);
            }
        }
    }
}
