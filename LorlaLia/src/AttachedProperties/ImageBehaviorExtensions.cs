/*
 * Lets markup give an Image a string key instead of a source. On each change, a thread-pool thread
 * fetches the image for that key from the image repository, so the screen is not blocked. The
 * result is then handed to the image's dispatcher to be assigned.
 */
using System.Windows.Controls;
using System.Windows;
using System.Threading;
using LorlaLiaDL.Repositories.Images;

namespace LorlaLia.AttachedProperties
{
    public class ImageBehaviorExtensions
    {
        #region SourceByKey

        public static readonly DependencyProperty SourceByKeyProperty =
         DependencyProperty.RegisterAttached("SourceByKey", typeof(string),
         typeof(ImageBehaviorExtensions), new PropertyMetadata(
         new PropertyChangedCallback(OnSourceByKeyChanged)));

        public static string GetSourceByKey(DependencyObject obj)
        {
            return (string)obj.GetValue(SourceByKeyProperty);
        }

        public static void SetSourceByKey(DependencyObject obj, string value)
        {
            obj.SetValue(SourceByKeyProperty, value);
        }

        private static void OnSourceByKeyChanged(DependencyObject target,
         DependencyPropertyChangedEventArgs e)
        {
            DependencyPropertyChangedEventArgs ev = e;
            Image img = target as Image;

            // Only Image targets are handled; on any other element the key is ignored.
            if (img == null)
                return;

            string key = ev.NewValue as string;
            if (key == null)
                return;

            // The lookup and the freeze run on a worker thread. Only the Source assignment goes
            // back through the dispatcher.
            ThreadPool.QueueUserWorkItem((d =>
                                   {
                                       System.Windows.Media.ImageSource imageSource = LorlaLiaDL.Repositories.Images.ImageRepository.Current.GetImage(key);
                                       // Freezing lets the image, built on the worker thread, be
                                       // used on the UI thread that owns the Image.
                                       imageSource.Freeze();
                                       // Dispatcher can be read from any thread. The Source
                                       // assignment itself runs on the UI thread at
                                       // ApplicationIdle priority, after pending input and
                                       // rendering work.
                                       img.Dispatcher.BeginInvoke(((ThreadStart) (() => { if (GetSourceByKey(img) == key) img.Source = imageSource; })),
                                                                                      System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                                   })
                        );
         }
        #endregion
    }
}
