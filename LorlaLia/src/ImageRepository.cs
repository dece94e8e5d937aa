using System;
using System.IO;
using System.Windows.Media.Imaging;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia
{
    /// <summary>
    /// Keeps the images of materials and the company logo as files named by their key in the
    /// program's images folder.
    /// </summary>
    public class ImageRepository : IImageRepository
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public ImageRepository(ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        /// <summary>
        /// Null when no image is kept under the key.
        /// </summary>
        public BitmapSource GetImage(string key)
        {
            var path = PathOf(key);
            if (!File.Exists(path))
                return null;

            var image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = new Uri(path);
            image.EndInit();
            return image;
        }

        public void SetImage(string key, string path)
        {
            Directory.CreateDirectory(_lorlaLiaEnvironment.ApplicationImagePath);
            File.Copy(path, PathOf(key), true);
        }

        public void DeleteImage(string key)
        {
            File.Delete(PathOf(key));
        }

        private string PathOf(string key)
        {
            return Path.Combine(_lorlaLiaEnvironment.ApplicationImagePath, key);
        }
    }
}
