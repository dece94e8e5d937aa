/*
 * Code-behind for a picture menu button that shows a label and up to three background images for
 * the normal, mouse-over and gray looks. Each image property's change callback resolves the given
 * Uri against the folder of the executing assembly. If that file exists, the callback puts it in
 * the matching ImageBrush and assigns that brush to one of the XAML borders. Mouse enter, mouse
 * leave and left-button-down on the inner grid switch the control to the Normal, MouseOver and
 * MouseLeftButtonDown visual states.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LorlaLia.Controls.Display
{
    /// <summary>
    /// Interaction logic for MaxMenuItem.xaml
    /// </summary>
    public partial class MaxMenuItem
    {
        /// <summary>
        /// Computed once per process from the assembly location; every picture path is appended to
        /// it as plain text.
        /// </summary>
        private static readonly string _installationFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        public static readonly DependencyProperty ButtonTextProperty =
            DependencyProperty.Register("ButtonText", typeof(string), typeof(MaxMenuItem),
                                        new PropertyMetadata(null, OnButtonTextChanged));

        //region definition for Picture
        public static readonly DependencyProperty PicProperty =
            DependencyProperty.Register("Picture", typeof(Uri), typeof(MaxMenuItem),
                                        new PropertyMetadata(null, OnPictureChanged));

        //region definition for PictureBlur
        public static readonly DependencyProperty PicBlurProperty =
            DependencyProperty.Register("PictureBlur", typeof(Uri), typeof(MaxMenuItem),
                                        new PropertyMetadata(null, OnPictureBlurChanged));

        //region definition for PictureGray
        public static readonly DependencyProperty PicGrayProperty =
            DependencyProperty.Register("PictureGray", typeof(Uri), typeof(MaxMenuItem),
                                        new PropertyMetadata(null, OnPictureGrayChanged));

        //containers
        private readonly ImageBrush _back = new ImageBrush();
        /// <summary>
        /// There is one brush per image slot, kept for the control's lifetime, so a later picture
        /// change replaces the source of the same brush.
        /// </summary>
        private readonly ImageBrush _backBlur = new ImageBrush();
        private readonly ImageBrush _backGray = new ImageBrush();
        
        public MaxMenuItem()
        {
            InitializeComponent();
        }
        
        public string ButtonText
        {
            get { return (string)GetValue(ButtonTextProperty); }
            set { SetValue(ButtonTextProperty, value); }
        }

        private static void OnButtonTextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var menuItem = (MaxMenuItem)dependencyObject;
            // A null value is ignored, so clearing ButtonText leaves the previous label text in
            // place.
            var labelText = e.NewValue as string;
            if(labelText != null)
                menuItem.StateText.Text = labelText;
        }

        //CLR accessor for Picture
        public Uri Picture
        {
            get { return (Uri)GetValue(PicProperty); }
            set { SetValue(PicProperty, value); }
        }

        //CLR accessor for PictureBlur
        public Uri PictureBlur
        {
            get { return (Uri)GetValue(PicBlurProperty);}
            set { SetValue(PicBlurProperty, value); }
        }

        //CLR accessor for PictureGray
        public Uri PictureGray
        {
            get { return (Uri)GetValue(PicGrayProperty);}
            set { SetValue(PicGrayProperty, value); }
        }

        private static void OnPictureChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var menuItem = (MaxMenuItem)dependencyObject;
            if (e.NewValue is Uri)
            {
                // The path is the folder text followed directly by the Uri text, with no separator
                // added, so a value like \Images\menu.png gives folder\Images\menu.png, while a
                // Uri without a leading separator joins straight onto the folder name.
                Uri uri = new Uri(_installationFolder + e.NewValue, UriKind.Absolute);

                // When the file is missing, the border keeps whatever background it had; a null
                // value was already skipped by the type test above.
                if (File.Exists(_installationFolder + e.NewValue))
                {
                    var bitmap = new BitmapImage(uri);
                    menuItem._back.ImageSource = bitmap;
                    menuItem.BorderImage.Background = menuItem._back;
                }
            }
        }

        private static void OnPictureBlurChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var menuItem = (MaxMenuItem)dependencyObject;
            if (e.NewValue is Uri)
            {
                // Same resolution as Picture, but this image fills the border used for the
                // mouse-over look.
                Uri uri = new Uri(_installationFolder + e.NewValue, UriKind.Absolute);

                if (File.Exists(_installationFolder + e.NewValue))
                {
                    var bitmap = new BitmapImage(uri);
                    menuItem._backBlur.ImageSource = bitmap;
                    menuItem.BorderImageMouseOver.Background = menuItem._backBlur;
                }
            }
        }

        private static void OnPictureGrayChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var menuItem = (MaxMenuItem)dependencyObject;
            if (e.NewValue is Uri)
            {
                // Same resolution again, feeding the gray border.
                Uri uri = new Uri(_installationFolder + e.NewValue, UriKind.Absolute);

                if (File.Exists(_installationFolder + e.NewValue))
                {
                    var bitmap = new BitmapImage(uri);
                    menuItem._backGray.ImageSource = bitmap;
                    menuItem.BorderImageGray.Background = menuItem._backGray;
                }
            }

        }

        private void WhenMouseEnter(object sender, MouseEventArgs e)
        {
            // The final true asks for animated transitions in states that define them.
            VisualStateManager.GoToState(this, "MouseOver", true);
        }

        private void WhenMouseLeave(object sender, MouseEventArgs e)
        {
            VisualStateManager.GoToState(this, "Normal", true);
        }

        private void WhenMouseDown(object sender, MouseEventArgs e)
        {
            // No handler here returns to MouseOver on release, so this state stays until the mouse
            // leaves and Normal is set.
            VisualStateManager.GoToState(this, "MouseLeftButtonDown", true);
        }
    }
}
