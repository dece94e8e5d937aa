/*
 * Images are stored by key from a file path and read back as a BitmapSource.
 */
using System.Windows.Media.Imaging;

namespace LorlaLia.Infrastructure.Interfaces
{
    public interface IImageRepository
    {
        BitmapSource GetImage(string key);
        void SetImage(string key, string path);
        void DeleteImage(string key);
    }
}
