/*
 * Keeps one bindable ARGB Colour in step with a shade square, a vertical hue strip, an opacity
 * strip, four text boxes and a row of preset buttons. Each strip captures the mouse on a left
 * press, turns every pointer position into a new Colour, and releases the mouse on button-up.
 * Setting Colour runs ColourChanged, which rederives SpectrumColour (the saturated hue that tints
 * the square's right edge) and moves all three markers to match. KeepSpectrumColour is raised only
 * while the square is being dragged, so that this recalculation is skipped and the hue holds
 * still. Marker placement depends on laid-out sizes, so it is repeated on Loaded.
 */
#pragma warning disable 1591

namespace LorlaLia.Controls.Colour {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    
    
    /// <summary>
    /// MaxColourPicker
    /// </summary>
    public partial class MaxColourPicker : System.Windows.Controls.TabControl {
        /// <summary>
        /// Colour Dependency Property
        /// </summary>
        public static readonly DependencyProperty ColourProperty = DependencyProperty
            .Register("Colour", typeof(Color), typeof(MaxColourPicker),
                new PropertyMetadata(Colors.Red,
            new PropertyChangedCallback(ColourChanged)));
        
        /// <summary>
        /// Spectrum Dependency Property
        /// </summary>
        public static readonly DependencyProperty SpectrumColourProperty = DependencyProperty
            .Register("SpectrumColour", typeof(Color), typeof(MaxColourPicker),
                new PropertyMetadata(Colors.Red));
        
        /// <summary>
        /// KeepSpectrumColour Dependency Property
        /// </summary>
        public static readonly DependencyProperty KeepSpectrumColourProperty = DependencyProperty
            .Register("KeepSpectrumColour", typeof(bool), typeof(MaxColourPicker),
                new PropertyMetadata(false));
        
        /// <summary>
        /// MaxColourPicker Constructor
        /// </summary>
        public MaxColourPicker() {
            // Must run first: it assigns the named elements (Pallete, Spectrum, Alpha, the
            // markers) that every other member reads.
            this.InitializeComponent();
            this.KeepSpectrumColour = false;
            // Links Colour to the four ARGB text boxes; until then Colour holds its registered
            // default of red.
            this.InitializeColour();
            // ActualWidth and ActualHeight are zero before layout, so markers placed during
            // construction would sit near the top-left corner; Loaded places them again.
            this.Loaded += new RoutedEventHandler(this.MaxColourPicker_Loaded);
        }
        
        /// <summary>
        /// On Loaded
        /// </summary>
        private void MaxColourPicker_Loaded(object sender, RoutedEventArgs e) {
            if (!this.KeepSpectrumColour)
            {
                // For a grey Colour, ToHsva returns the current SpectrumColour, so the hue stays
                // at its last or default value.
                this.SpectrumColour = this.ToHsva(this.Colour);
                this.SetPalleteLocation(this.Colour);
                this.SetSpectrumLocation(this.Colour);
                this.SetAlphaLocation(this.Colour);
            }
        }
        
        /// <summary>
        /// Colour Property
        /// </summary>
        public Color Colour {
            get {
                return (Color)(this.GetValue(ColourProperty));
            }
            set {
                this.SetValue(ColourProperty, value);
            }
        }
        
        /// <summary>
        /// Spectrum Property
        /// </summary>
        private Color SpectrumColour {
            // Private, but a dependency property so that the XAML's second gradient stop on the
            // shade square can bind to it; setting it recolours the square.
            get {
                return (Color)(this.GetValue(SpectrumColourProperty));
            }
            set {
                this.SetValue(SpectrumColourProperty, value);
            }
        }
        
        /// <summary>
        /// KeepSpectrumColour Property
        /// </summary>
        private bool KeepSpectrumColour {
            // True only between a left press and its release on the shade square.
            get {
                return (bool)(this.GetValue(KeepSpectrumColourProperty));
            }
            set {
                this.SetValue(KeepSpectrumColourProperty, value);
            }
        }
        
        /// <summary>
        /// On Colour Changed
        /// </summary>
        private static void ColourChanged(DependencyObject property, DependencyPropertyChangedEventArgs args) {
            MaxColourPicker instance = ((MaxColourPicker)(property));
            // While the square is dragged, the hue is not rederived from colours the drag
            // produces: at the left edge or the bottom they are grey or black, which carry no hue.
            // Pallete_MouseMove places that marker at the pointer instead.
            if (!instance.KeepSpectrumColour)
            {
                instance.SpectrumColour = instance.ToHsva(instance.Colour);
                instance.SetPalleteLocation(instance.Colour);
                instance.SetSpectrumLocation(instance.Colour);
                instance.SetAlphaLocation(instance.Colour);
            }
        }
        
        /// <summary>
        /// On Pallete MouseDown
        /// </summary>
        private void Pallete_MouseDown(object sender, MouseButtonEventArgs e) {
            // Only the left button drags; other buttons neither capture nor change the colour.
            if ((e.ChangedButton != MouseButton.Left))
            {
                return;
            }
            // Moves keyboard focus to the tab item named pallete, away from the text boxes.
            pallete.Focus();
            // Capture keeps MouseMove and MouseUp arriving after the pointer leaves the rectangle;
            // ChangePallete clamps positions outside it.
            Pallete.CaptureMouse();
            ChangePallete(e);
            // Raised after ChangePallete, so the press itself still goes through ColourChanged and
            // sets the hue and the other markers; only the moves that follow skip it.
            this.KeepSpectrumColour = true;
        }
        
        /// <summary>
        /// On Pallete MouseMove
        /// </summary>
        private void Pallete_MouseMove(object sender, MouseEventArgs e) {
            if (!Pallete.IsMouseCaptured)
            {
                return;
            }
            ChangePallete(e);
            // The marker follows the clamped pointer rather than being recomputed from the
            // truncated colour.
            SetPalleteLocation(e.GetPosition(Pallete));
        }
        
        /// <summary>
        /// On Pallete MouseUp
        /// </summary>
        private void Pallete_MouseUp(object sender, MouseButtonEventArgs e) {
            if ((e.ChangedButton != MouseButton.Left))
            {
                return;
            }
            Pallete.ReleaseMouseCapture();
            // Clears the flag even if the press happened elsewhere, so later Colour changes
            // recompute everything again.
            this.KeepSpectrumColour = false;
        }
        
        /// <summary>
        /// On Spectrum MouseDown
        /// </summary>
        private void Spectrum_MouseDown(object sender, MouseButtonEventArgs e) {
            if ((e.ChangedButton != MouseButton.Left))
            {
                return;
            }
            pallete.Focus();
            Spectrum.CaptureMouse();
            ChangeSpectrum(e);
            // Needed when Colour is grey: ChangeSpectrum then only changes SpectrumColour, Colour
            // stays the same, and ColourChanged never runs to move the marker.
            this.SetSpectrumLocation(this.SpectrumColour);
        }
        
        /// <summary>
        /// On Spectrum MouseMove
        /// </summary>
        private void Spectrum_MouseMove(object sender, MouseEventArgs e) {
            if (!Spectrum.IsMouseCaptured)
            {
                return;
            }
            ChangeSpectrum(e);
            this.SetSpectrumLocation(this.SpectrumColour);
        }
        
        /// <summary>
        /// On Spectrum MouseUp
        /// </summary>
        private void Spectrum_MouseUp(object sender, MouseButtonEventArgs e) {
            if ((e.ChangedButton != MouseButton.Left))
            {
                return;
            }
            // Releases only a capture this strip took, so a stray button-up does nothing.
            if (!Spectrum.IsMouseCaptured)
            {
                return;
            }
            Spectrum.ReleaseMouseCapture();
        }
        
        /// <summary>
        /// On Alpha MouseDown
        /// </summary>
        private void Alpha_MouseDown(object sender, MouseButtonEventArgs e) {
            if ((e.ChangedButton != MouseButton.Left))
            {
                return;
            }
            pallete.Focus();
            Alpha.CaptureMouse();
            ChangeAlpha(e);
            // A drag that leaves the alpha unchanged leaves Colour equal, so ColourChanged does
            // not run and the marker is placed here.
            this.SetAlphaLocation(this.Colour);
        }
        
        /// <summary>
        /// On Alpha MouseMove
        /// </summary>
        private void Alpha_MouseMove(object sender, MouseEventArgs e) {
            if (!Alpha.IsMouseCaptured)
            {
                return;
            }
            ChangeAlpha(e);
            this.SetAlphaLocation(this.Colour);
        }
        
        /// <summary>
        /// On Alpha MouseUp
        /// </summary>
        private void Alpha_MouseUp(object sender, MouseButtonEventArgs e) {
            if ((e.ChangedButton != MouseButton.Left))
            {
                return;
            }
            if (!Alpha.IsMouseCaptured)
            {
                return;
            }
            Alpha.ReleaseMouseCapture();
        }
        
        /// <summary>
        /// Initialize Colour
        /// </summary>
        private void InitializeColour() {
            // Colour is the target of a two-way multibinding over the Text of aValue, rValue,
            // gValue and bValue, so typed values reach Colour through ArgbToColorConverter,
            // and every change to Colour, from dragging or buttons, is pushed back to the boxes
            // immediately.
            MultiBinding colourBinding = new MultiBinding();
            colourBinding.Converter = new InfraStructure.Xaml.ArgbToColorConverter();
            colourBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            colourBinding.Mode = BindingMode.TwoWay;
            // The child bindings are added in A, R, G, B order, and that is the order in which the
            // converter receives their values.
            Binding aBinding = new Binding("Text");
            aBinding.ElementName = "aValue";
            aBinding.Mode = BindingMode.TwoWay;
            colourBinding.Bindings.Add(aBinding);
            aBinding = new Binding("Text");
            aBinding.ElementName = "rValue";
            aBinding.Mode = BindingMode.TwoWay;
            colourBinding.Bindings.Add(aBinding);
            aBinding = new Binding("Text");
            aBinding.ElementName = "gValue";
            aBinding.Mode = BindingMode.TwoWay;
            colourBinding.Bindings.Add(aBinding);
            aBinding = new Binding("Text");
            aBinding.ElementName = "bValue";
            aBinding.Mode = BindingMode.TwoWay;
            colourBinding.Bindings.Add(aBinding);
            // A property holds only one binding, so a binding later set on Colour from outside
            // replaces this one and its link to the text boxes.
            BindingOperations.SetBinding(this, ColourProperty, colourBinding);
        }
        
        /// <summary>
        /// Change Pallete
        /// </summary>
        private void ChangePallete(MouseEventArgs e) {
            // Relies on the XAML order of the shade gradient: stop 0 is white and stop 1 is bound
            // to SpectrumColour.
            LinearGradientBrush gradientBrush = ((LinearGradientBrush)(this.gradient.Fill));
            GradientStop stop1 = gradientBrush.GradientStops[1];
            GradientStop white = gradientBrush.GradientStops[0];
            // brightness comes from the vertical axis (1 at the top, 0 at the bottom) and scales
            // every channel; whiteMix comes from the horizontal axis (1 at the left, 0 at the right)
            // and mixes in white.
            float brightness = (1 - (float)(e.GetPosition(this.Pallete).Y / this.Pallete.ActualHeight));
            float whiteMix = (1 - (float)(e.GetPosition(this.Pallete).X / this.Pallete.ActualWidth));
            if ((brightness > 1))
            {
                brightness = 1;
            }
            if ((brightness < 0))
            {
                brightness = 0;
            }
            if ((whiteMix > 1))
            {
                whiteMix = 1;
            }
            if ((whiteMix < 0))
            {
                whiteMix = 0;
            }
            // Example with hue red (255,0,0) and the pointer at the centre of a 150 by 150 square:
            // both positions are 0.5, so r = 0.5 × 255 = 127.5 → 127, and g = b = 0.5 × (255 ×
            // 0.5) = 63.75 → 63. The colour is (127,63,63).
            float r = (brightness * (((white.Color.R - stop1.Color.R) 
                            * whiteMix) + stop1.Color.R));
            float g = (brightness * (((white.Color.G - stop1.Color.G) 
                            * whiteMix) + stop1.Color.G));
            float b = (brightness * (((white.Color.B - stop1.Color.B) 
                            * whiteMix) + stop1.Color.B));
            // Keeps the current alpha; the byte casts truncate, and clamping keeps every channel
            // within 0 to 255.
            this.Colour = Color.FromArgb(this.Colour.A, ((byte)(r)), 
                    ((byte)(g)),
                    ((byte)(b)));
        }
        
        /// <summary>
        /// Change Spectrum
        /// </summary>
        private void ChangeSpectrum(MouseEventArgs e) {
            LinearGradientBrush gradientBrush = ((LinearGradientBrush)(this.Spectrum.Fill));
            GradientStopCollection gradientStops = gradientBrush.GradientStops;
            
            // 0 at the top of the strip, 1 at the bottom, clamped for captured positions outside
            // it.
            float positionPortion = ((float)((e.GetPosition(Spectrum).Y / this.Spectrum.ActualHeight)));
            if ((positionPortion > 1))
            {
                positionPortion = 1;
            }
            if ((positionPortion < 0))
            {
                positionPortion = 0;
            }
            float r = 0;
            float g = 0;
            float b = 0;
            // Finds the first stop at or below the pointer and interpolates from the stop before
            // it. This needs offsets in ascending order up to 1, which the strip's stops meet, so
            // every clamped position finds a segment.
            for (int i = 1; (i < gradientStops.Count); i++)
            {
                if ((positionPortion <= gradientStops[i].Offset))
                {
                    // Example: at 0.25, the segment runs from yellow (0.167) to lime (0.333), so
                    // the local fraction is (0.25 − 0.167) / 0.166 ≈ 0.5, giving r ≈ 127, g = 255,
                    // b = 0.
                    positionPortion = ((float)(((positionPortion - gradientStops[(i - 1)].Offset) 
                                / System.Math.Abs((gradientStops[i].Offset - gradientStops[(i - 1)].Offset)))));
                    r = ((((gradientStops[i].Color.R - gradientStops[(i - 1)].Color.R) 
                                * positionPortion) + gradientStops[(i - 1)].Color.R));
                    g = ((((gradientStops[i].Color.G - gradientStops[(i - 1)].Color.G) 
                                * positionPortion) + gradientStops[(i - 1)].Color.G));
                    b = ((((gradientStops[i].Color.B - gradientStops[(i - 1)].Color.B) 
                                * positionPortion) + gradientStops[(i - 1)].Color.B));
                    break;
                }
            }
            Color color = Color.FromRgb(((byte)(r)), ((byte)(g)), 
                    ((byte)(b)));
            byte[] colours = new byte[] {
                    color.R,
                    color.G,
                    color.B};
            // A grey Colour has no hue to replace, so only the square's tint changes and Colour is
            // left alone.
            if (((this.Colour.R == this.Colour.G) 
                        && (this.Colour.G == this.Colour.B)))
            {
                this.SpectrumColour = color;
                return;
            }
            byte max = Math.Max(this.Colour.R, Math.Max(this.Colour.G, this.Colour.B));
            byte min = Math.Min(this.Colour.R, Math.Min(this.Colour.G, this.Colour.B));
            // Maps the saturated hue into the current colour's range: 255 becomes max, 0 becomes
            // min, and values in between are placed in proportion. Example: the current colour
            // (200,100,50) with hue (127,255,0) gives r = 50 + 150 × 127/255 ≈ 124, g = 200, b =
            // 50.
            for (int i = 0; (i < 3); i++)
            {
                if ((colours[i] == 255))
                {
                    colours[i] = max;
                    continue;
                }
                if ((colours[i] == 0))
                {
                    colours[i] = min;
                    continue;
                }
                double position = (colours[i] / 255.0);
                colours[i] = ((byte)((min + ((max - min) * position))));
            }
            // Keeps the alpha. Setting Colour then runs ColourChanged, which rederives
            // SpectrumColour from the result.
            this.Colour = Color.FromArgb(this.Colour.A, colours[0], colours[1], colours[2]);
        }
        
        /// <summary>
        /// Change Alpha
        /// </summary>
        private void ChangeAlpha(MouseEventArgs e) {
            // 0 at the left edge is fully transparent and 1 at the right is opaque; the byte cast
            // truncates, so the middle of a 150-wide strip gives 127.
            float positionPortion = ((float)((e.GetPosition(Alpha).X / this.Alpha.ActualWidth)));
            if ((positionPortion > 1))
            {
                positionPortion = 1;
            }
            if ((positionPortion < 0))
            {
                positionPortion = 0;
            }
            float a = (positionPortion * 255);
            this.Colour = Color.FromArgb(((byte)(a)), this.Colour.R, this.Colour.G, this.Colour.B);
        }
        
        /// <summary>
        /// Set Pallete Location
        /// </summary>
        private void SetPalleteLocation(Color colour) {
            Thickness margin = new Thickness(0);
            double width = this.Pallete.ActualWidth;
            double height = this.Pallete.ActualHeight;
            byte max = Math.Max(colour.R, Math.Max(colour.G, colour.B));
            byte min = Math.Min(colour.R, Math.Min(colour.G, colour.B));
            // The branch runs unless the colour is black. This guarantees max > 0 before dividing
            // by it.
            if ((!(max == 0) 
                        || !(min == 0)))
            {
                // Inverse of ChangePallete: min/max recovers the white mix and max/255 recovers
                // brightness. Example: (127,63,63) in 150 by 150 gives Left ≈ 150 − 74.4 − 4 =
                // 71.6 and Top ≈ 150 − 74.7 − 4 = 71.3.
                margin.Left = ((width
                            - ((((double)(min)) 
                            / ((double)(max))) * width)) 
                            - 4);
                margin.Top = ((height
                            - ((((double)(max)) 
                            / 255) * height)) 
                            - 4);
                this.palleteLocation.Margin = margin;
                return;
            }
            // Black appears along the whole bottom row; the marker goes to the bottom-right
            // corner.
            margin.Left = (width - 3);
            margin.Top = (height - 3);
            this.palleteLocation.Margin = margin;
        }
        
        /// <summary>
        /// Set Pallete Location
        /// </summary>
        private void SetPalleteLocation(Point position) {
            // Position is out of bounds
            if ((position.X < 0))
            {
                position.X = 0;
            }
            if ((position.X > this.Pallete.ActualWidth))
            {
                position.X = this.Pallete.ActualWidth;
            }
            if ((position.Y < 0))
            {
                position.Y = 0;
            }
            if ((position.Y > this.Pallete.ActualHeight))
            {
                position.Y = this.Pallete.ActualHeight;
            }
            Thickness margin = new Thickness();
            // Subtracting 3, half the 6-pixel ellipse, centres the marker on the pointer.
            margin.Left = (position.X - 3);
            margin.Top = (position.Y - 3);
            this.palleteLocation.Margin = margin;
        }
        
        /// <summary>
        /// Set Spectrum Location
        /// </summary>
        private void SetSpectrumLocation(Color color) {
            double height = this.Spectrum.ActualHeight;
            Thickness margin = new Thickness();
            byte max = Math.Max(color.R, Math.Max(color.G, color.B));
            byte min = Math.Min(color.R, Math.Min(color.G, color.B));
            // Colour is grayscale
            if ((max == min))
            {
                // Grey has no hue, so the marker stays where it was.
                return;
            }
            // The ifs are not exclusive: when two channels tie for max, a later branch overwrites
            // Top, and at those boundaries the results agree. Yellow (255,255,0) gives 0.167 from
            // both the R and the G branch, and magenta gives 0.833 from both the R and the B
            // branch.
            if ((color.R == max))
            {
                if ((color.B > min))
                {
                    margin.Top = ((height
                                * (0.833 + (((double)(max - color.B) 
                                    / (max - min)) 
                                    * 0.167))) 
                                - 2);
                }
                else
                {
                    // Each branch inverts one segment of the strip's gradient. Example:
                    // (255,127,0) gives 127/255 × 0.167 ≈ 0.083, which is 12.5 on a 150-high
                    // strip, minus 2 to centre the 4-pixel marker.
                    margin.Top = ((height
                                * (((double)(color.G - min) 
                                    / (max - min)) 
                                    * 0.167)) 
                                - 2);
                }
            }
            if ((color.G == max))
            {
                if ((color.R > min))
                {
                    margin.Top = ((height
                                * (0.167 + (((double)(max - color.R) 
                                    / (max - min)) 
                                    * 0.166))) 
                                - 2);
                }
                else
                {
                    margin.Top = ((height
                                * (0.333 + (((double)(color.B - min) 
                                    / (max - min)) 
                                    * 0.167))) 
                                - 2);
                }
            }
            if ((color.B == max))
            {
                if ((color.G > min))
                {
                    margin.Top = ((height
                                * (0.5 + (((double)(max - color.G) 
                                    / (max - min)) 
                                    * 0.167))) 
                                - 2);
                }
                else
                {
                    margin.Top = ((height
                                * (0.667 + (((double)(color.R - min) 
                                    / (max - min)) 
                                    * 0.166))) 
                                - 2);
                }
            }
            this.spectrumLocation.Margin = margin;
        }
        
        /// <summary>
        /// Convert to HSV
        /// </summary>
        private Color ToHsva(Color color) {
            byte[] rgb = new byte[] {
                    color.R,
                    color.G,
                    color.B};
            byte max = Math.Max(rgb[0], Math.Max(rgb[1], rgb[2]));
            byte min = Math.Min(rgb[0], Math.Min(rgb[1], rgb[2]));
            byte[] hsv = new byte[3];
            // Grayscale
            if ((max == min))
            {
                // A grey colour carries no hue, so the current SpectrumColour is returned and the
                // shade square keeps its tint.
                return this.SpectrumColour;
            }
            // Stretches the channels so that max becomes 255, min becomes 0 and the middle channel
            // is scaled in proportion. Example: (124,200,50) gives r = 255 × 74/150 ≈ 125, so the
            // result is (125,255,0). Channels tied at max all become 255.
            for (int i = 0; (i < 3); i++)
            {
                if ((rgb[i] == max))
                {
                    hsv[i] = 255;
                    continue;
                }
                if ((rgb[i] == min))
                {
                    hsv[i] = 0;
                    continue;
                }
                hsv[i] = ((byte)((255d * (rgb[i] - min) 
                    / (max - min))));
            }
            return Color.FromRgb(hsv[0], hsv[1], hsv[2]);
        }
        
        /// <summary>
        /// Set Alpha Location
        /// </summary>
        private void SetAlphaLocation(Color color) {
            Thickness margin = new Thickness(0);
            double width = this.Alpha.ActualWidth;
            byte alpha = color.A;
            // Declared double so that alpha / max divides in floating point rather than in
            // integers, which would give 0 for every alpha below 255.
            double max = 255;
            // The 2 centres the 4-pixel marker. Example: alpha 127 on a 150-wide strip gives 150 ×
            // 127/255 − 2 ≈ 72.7.
            margin.Left = (((width * (alpha / max)) 
                        - 2));
            this.alphaLocation.Margin = margin;
        }
        
        /// <summary>
        /// Button Click Change Colour 
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e) {
            // Every preset's Background is a named colour set in XAML, which gives a
            // SolidColorBrush. The swatch's alpha replaces the current one, and the new Colour
            // reaches the text boxes through the two-way binding.
            SolidColorBrush colorBrush = ((SolidColorBrush)(((Button)(sender)).Background));
            this.Colour = colorBrush.Color;
        }
    }
}

#pragma warning restore 1591
