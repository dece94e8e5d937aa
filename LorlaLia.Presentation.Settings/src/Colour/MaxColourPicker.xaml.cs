using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
// ReSharper disable ParameterTypeCanBeEnumerable.Local
// ReSharper disable InconsistentNaming
namespace LorlaLia.Presentation.Settings.Colour
{
  /// <summary>
  /// Interaction logic for MaxColourPicker.xaml
  /// </summary>
  public partial class MaxColourPicker : TabControl
  {
    public MaxColourPicker()
    {
      this.InitializeComponent();
      // Insert code required on object creation below this point.
      this.KeepSpectrumColour = false;
      // The binding is set up in the constructor so the text boxes reflect Colour from the start.
      this.RenderColourPicker();
      this.Loaded += MaxColourPicker_Loaded;
    }

    /// <summary>
    /// Colour dependency property
    /// </summary>
    public static readonly DependencyProperty ColourProperty= DependencyProperty.Register("Colour", typeof(System.Windows.Media.Color), typeof(MaxColourPicker),   new PropertyMetadata(Colors.Red, ColourChanged));

    /// <summary>
    /// SpectrumColour dependency property
    /// </summary>
    public static readonly DependencyProperty SpectrumColourProperty = DependencyProperty.Register("SpectrumColour", typeof(System.Windows.Media.Color), typeof(MaxColourPicker), new PropertyMetadata(Colors.Red));

    /// <summary>
    /// KeepSpectrumColour dependency property
    /// </summary>
    public static readonly DependencyProperty KeepSpectrumColourProperty = DependencyProperty.Register("KeepSpectrumColour", typeof(bool), typeof(MaxColourPicker), new PropertyMetadata(false));

    void MaxColourPicker_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
      if (!this.KeepSpectrumColour)
      {
        // Marker positions depend on ActualWidth and ActualHeight, which are 0 before layout, so
        // the markers are placed again once the control has loaded.
        this.SpectrumColour = this.GetBaseColor(this.Colour);
        this.RenderGradientTriangle(this.Colour);
        this.RenderPalletMarker(this.Colour);
        this.RenderSpectrumMarker(this.Colour);
      }
    }

    /// <summary>
    /// Colour
    /// </summary>
    public System.Windows.Media.Color Colour
    {
      get { return (System.Windows.Media.Color)this.GetValue(ColourProperty); }
      set { this.SetValue(ColourProperty, value); }
    }

    /// <summary>
    /// SpectrumColour
    /// </summary>
    public System.Windows.Media.Color SpectrumColour
    {
      get { return (System.Windows.Media.Color)this.GetValue(SpectrumColourProperty); }
      set { this.SetValue(SpectrumColourProperty, value); }
    }

    /// <summary>
    /// KeepSpectrumColour
    /// </summary>
    private bool KeepSpectrumColour
    {
      get { return (bool)this.GetValue(KeepSpectrumColourProperty); }
      set { this.SetValue(KeepSpectrumColourProperty, value); }
    }

    /// <summary>
    /// Colour representation has changed
    /// </summary>
    /// <param name="property">sender</param>
    /// <param name="args">contains event data</param>
    private static void ColourChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
    {
      // Only this control registers this callback, so the cast target is always a MaxColourPicker.
      MaxColourPicker control = property as MaxColourPicker;

      // The Colour changes made during a pallete drag are skipped here, while every other change
      // resyncs the strip colour and all three markers.
      if (!control.KeepSpectrumColour)
      {
        control.SpectrumColour = control.GetBaseColor(control.Colour);

        control.RenderGradientTriangle(control.Colour);
        control.RenderPalletMarker(control.Colour);
        control.RenderSpectrumMarker(control.Colour);
      }
     }

    /// <summary>
    /// Mouse button down event handler for Pallete marker.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">The event data.</param>
    private void Pallete_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // Only the left button starts a drag, so other buttons neither capture the mouse nor set the
      // keep flag.
      if (e.ChangedButton != MouseButton.Left)
      {
        // changed button not left
        return;
      }
      // set focus
      this.ColourTab.Focus();
      // set mouse capture 
      this.Pallete.CaptureMouse();

      // update colour value
      this.PalleteChange(e);
      // Set this only after the first PalleteChange. While the flag is true, ColourChanged neither
      // recomputes SpectrumColour nor moves the markers, so the gradient hue does not drift and
      // the marker follows the mouse through DrawPalleteMarker instead.
      this.KeepSpectrumColour = true;
    }

    /// <summary>
    /// Mouse move event handler for Pallete marker.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">The event data.</param>
    private void Pallete_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
    {
      if (!this.Pallete.IsMouseCaptured)
      {
        // did not set mouse captured
        return;
      }
      // update colour value
      this.PalleteChange(e);
      // draw indicator on slider 
      this.DrawPalleteMarker(e.GetPosition(this.Pallete));
    }

    /// <summary>
    /// Mouse button up event handler for Pallete marker.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">The event data.</param>
    private void Pallete_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      if (e.ChangedButton != MouseButton.Left)
      {
        // changed button not left
        return;
      }
      // release mouse capture
      this.Pallete.ReleaseMouseCapture();
      // Clearing the flag lets later Colour changes reposition the markers again.
      this.KeepSpectrumColour = false;
    }

    /// <summary>
    /// Mouse button down event handler for spectrum marker.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">The event data.</param>
    private void Spectrum_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      if (e.ChangedButton != MouseButton.Left)
      {
        // changed button not left
        return;
      }
      // set focus
      this.ColourTab.Focus();
      // set mouse capture 
      this.Spectrum.CaptureMouse();

      // update colour value
      this.SpectrumChange(e);
      // Despite its name, RenderPalletMarker moves the hue strip marker. It is fed the strip
      // colour here because, for a grey Colour, SpectrumChange leaves Colour unchanged.
      this.RenderPalletMarker(this.SpectrumColour);
    }

    /// <summary>
    /// Mouse move event handler for spectrum marker.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">The event data.</param>
    private void Spectrum_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
    {
      // Moves count only while this strip holds capture, which is taken on a left press.
      if (!this.Spectrum.IsMouseCaptured)
      {
        // did not set mouse captured
        return;
      }
      // update colour value
      this.SpectrumChange(e);

      this.RenderPalletMarker(this.SpectrumColour);
    }

    /// <summary>
    /// Mouse button up event handler for spectrum marker.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">The event data.</param>
    private void Spectrum_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      if (e.ChangedButton != MouseButton.Left)
      {
        // changed button not left
        return;
      }
      // The release only happens if this strip took capture on a left press.
      if (!this.Spectrum.IsMouseCaptured)
      {
        // did not set mouse captured
        return;
      }
      // release mouse capture
      this.Spectrum.ReleaseMouseCapture();
    }

    /// <summary>
    /// Mouse button down event handler for A marker.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">The event data.</param>
    private void Alpha_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      if (e.ChangedButton != MouseButton.Left)
      {
        // changed button not left
        return;
      }
      // set focus
      this.ColourTab.Focus();
      // set mouse capture 
      this.Alpha.CaptureMouse();

      // update colour value
      this.AlphaChange(e);
      // Despite its name, RenderSpectrumMarker moves the alpha marker.
      this.RenderSpectrumMarker(this.Colour);
    }

    /// <summary>
    /// Mouse move event handler for A marker.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">The event data.</param>
    private void Alpha_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
    {
      if (!this.Alpha.IsMouseCaptured)
      {
        // did not set mouse captured
        return;
      }
      // update colour value
      this.AlphaChange(e);
      this.RenderSpectrumMarker(this.Colour);
    }

    /// <summary>
    /// Mouse button up event handler for A marker.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">The event data.</param>
    private void Alpha_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      if (e.ChangedButton != MouseButton.Left)
      {
        // changed button not left
        return;
      }
      if (!this.Alpha.IsMouseCaptured)
      {
        // did not set mouse captured
        return;
      }
      // release mouse capture
      this.Alpha.ReleaseMouseCapture();
    }

    /// <summary>
    /// Sets the colour property as a two-way binding of the textboxes.
    /// </summary>
    private void RenderColourPicker()
    {
      // perform the binding
      MultiBinding myBinding = new MultiBinding();
      // The four text boxes feed A, R, G and B to the converter, in that order. The order must
      // match what the converter expects.
      myBinding.Converter = new InfraStructure.Xaml.ArgbToColorConverter();
      // Colour is updated on every keystroke, not when focus is lost.
      myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
      myBinding.Mode = BindingMode.TwoWay;
      
      var alphaBinding = new Binding("Text");
      alphaBinding.ElementName = "txtA";
      alphaBinding.Mode = BindingMode.TwoWay;
      myBinding.Bindings.Add(alphaBinding);
      alphaBinding = new Binding("Text");
      alphaBinding.ElementName = "txtR";
      alphaBinding.Mode = BindingMode.TwoWay;
      myBinding.Bindings.Add(alphaBinding);
      alphaBinding = new Binding("Text");
      alphaBinding.ElementName = "txtG";
      alphaBinding.Mode = BindingMode.TwoWay;
      myBinding.Bindings.Add(alphaBinding);
      alphaBinding = new Binding("Text");
      alphaBinding.ElementName = "txtB";
      alphaBinding.Mode = BindingMode.TwoWay;
      myBinding.Bindings.Add(alphaBinding);
      // The binding sits on Colour itself, so code that assigns Colour writes back through the
      // TwoWay binding to the text boxes.
      this.SetBinding(MaxColourPicker.ColourProperty, myBinding);
    }

    /// <summary>
    /// Moves the pallete (gradient) marker to the colour point supplied.
    /// </summary>
    /// <param name="e">mouse data</param>
    private void PalleteChange(System.Windows.Input.MouseEventArgs e)
    {
      var rectangleBrush = (LinearGradientBrush)this.PalleteGradient.Fill;

      // Calc distance from mouse to respectful edge
      GradientStop end = rectangleBrush.GradientStops[1];
      GradientStop start = rectangleBrush.GradientStops[0];

      // Get mouse coords in relations to rectangle origin
      float alpha = 1f - (float)(e.GetPosition(this.Pallete).Y / this.Pallete.ActualHeight);
      float beta = 1f - (float)(e.GetPosition(this.Pallete).X / this.Pallete.ActualWidth);

      // Range check
      if (alpha > 1)
      {
        alpha = 1;
      }
      if (alpha < 0)
      {
        alpha = 0;
      }
      if (beta > 1)
      {
        beta = 1;
      }
      if (beta < 0)
      {
        beta = 0;
      }

      // Blend from the left stop to the right stop by beta, then darken by alpha. With the right
      // stop red and alpha = beta = 0.5: r = 0.5*255 = 127, g = 0.5*(255*0.5) = 63, b = 0.
      float r = alpha * (((start.Color.R - end.Color.R) * beta) + end.Color.R);
      float g = alpha * (((start.Color.G - end.Color.G) * beta) + end.Color.G);
      float b = alpha * (((start.Color.B - end.Color.B) * beta) + end.Color.B);
      // Alpha is carried over unchanged so that a pallete drag keeps the chosen transparency.
      this.Colour = System.Windows.Media.Color.FromArgb(this.Colour.A, (byte)r, (byte)g, (byte)b);
    }

    /// <summary>
    /// Moves the spectrum (linear) marker to the colour point supplied.
    /// </summary>
    /// <param name="e">mouse data</param>
    private void SpectrumChange(System.Windows.Input.MouseEventArgs e)
    {
      var rectangleBrush = (LinearGradientBrush)this.Spectrum.Fill;
      GradientStopCollection stopCollection = rectangleBrush.GradientStops;

      // Get mouse coords in relations to rectangle origin
      float position = (float)(e.GetPosition(this.Spectrum).Y / this.Spectrum.ActualHeight);
    
      // Range check
      if (position > 1)
      {
          position = 1;
      }
      if (position < 0)
      {
          position = 0;
      }

      float r = 0f;
      float g = 0f;
      float b = 0f;

      // mouse position percentage to find the correct colour
      for (int i = 1; i < stopCollection.Count; i++)
      {
        if (position <= stopCollection[i].Offset)
        {
          // Rescale the position to 0..1 within the segment between stop i-1 and stop i. For
          // example, 0.25 lies between offsets 0.167 and 0.333, giving about 0.5, so red (255 to
          // 0) gives about 127 and the colour is about (127,255,0).
          position = (float)((position - stopCollection[i - 1].Offset) / Math.Abs(stopCollection[i].Offset - stopCollection[i - 1].Offset));
          r = ((stopCollection[i].Color.R - stopCollection[i - 1].Color.R) * position) + stopCollection[i - 1].Color.R;
          g = ((stopCollection[i].Color.G - stopCollection[i - 1].Color.G) * position) + stopCollection[i - 1].Color.G;
          b = ((stopCollection[i].Color.B - stopCollection[i - 1].Color.B) * position) + stopCollection[i - 1].Color.B;
          break;
        }
      }

      var spectrum = System.Windows.Media.Color.FromRgb((byte)r, (byte)g, (byte)b);
      byte[] spectrumArgb = new byte[3] { spectrum.R, spectrum.G, spectrum.B };
      
      //If black or white, return that directly, else let's conserve the hue
      if (this.Colour.R == this.Colour.G && this.Colour.G == this.Colour.B)
      {
        this.SpectrumColour = spectrum;
      }
      else
      {
        // Keep the colour's own max and min channels and swap in the new hue. For example, Colour
        // (200,100,50) with pure green (0,255,0) from the strip becomes (50,200,50).
        byte max = Math.Max(this.Colour.R, Math.Max(this.Colour.G, this.Colour.B));
        byte min = Math.Min(this.Colour.R, Math.Min(this.Colour.G, this.Colour.B));
        
        for (int i = 0; i < 3; i++)
        {
          if (spectrumArgb[i] == 255)
          {
            spectrumArgb[i] = max;
          }
          else if (spectrumArgb[i] == 0)
          {
            spectrumArgb[i] = min;
          }
          else
          {
            double rgb = spectrumArgb[i] / 255.0;
            // A channel between 0 and 255 is scaled into min..max by the same fraction it had in
            // 0..255.
            spectrumArgb[i] = (byte)(min + ((max - min) * rgb));
          }
        }

        this.Colour = System.Windows.Media.Color.FromArgb(this.Colour.A, spectrumArgb[0], spectrumArgb[1], spectrumArgb[2]);
      }
    }

    /// <summary>
    /// Moves the alpha marker to the colour point supplied.
    /// </summary>
    /// <param name="e">mouse data</param>
    private void AlphaChange(System.Windows.Input.MouseEventArgs e)
    {
      // Get mouse coords in relations to rectangle origin
      float beta = (float)(e.GetPosition(this.Alpha).X / this.Alpha.ActualWidth);

      // Range check
      if (beta > 1)
      {
          beta = 1;
      }
      if (beta < 0)
      {
          beta = 0;
      }

      // Map 0..1 to an alpha byte. For example, 0.5 gives 127 after the byte cast truncates.
      beta = beta * 255;
      this.Colour = System.Windows.Media.Color.FromArgb((byte)beta, this.Colour.R, this.Colour.G, this.Colour.B);
    }

    /// <summary>
    /// Renders the Gradient Triangle.
    /// </summary>
    /// <param name="colour">Colour to render</param>
    private void RenderGradientTriangle(System.Windows.Media.Color colour)
    {
        var margin = new Thickness(0.0);

        // get height and width of slider screen
        var width = this.Pallete.ActualWidth;
        var height = this.Pallete.ActualHeight;

        var max = Math.Max(colour.R, Math.Max(colour.G, colour.B));
        var min = Math.Min(colour.R, Math.Min(colour.G, colour.B));

        // max 0 means black, and then min is also 0, so the marker goes to the bottom-right
        // corner.
        if (max == 0)
        {
            if (min == 0)
            {
                // bottom right corner
                margin.Left = width - 3;
                margin.Top = height - 3;
                this.PalleteMarker.Margin = margin;
            }
        }
        else
        {
            // calc where the marker needs to be
            margin.Left = (width - ((double)min / (double)max * width)) - 4;
            margin.Top = (height - (((double)max / 255.0) * height)) - 4;
            this.PalleteMarker.Margin = margin;
        }
    }

    /// <summary>
    /// Draws the pallete marker at the supplied position.
    /// </summary>
    /// <param name="position">marker position</param>
    private void DrawPalleteMarker(Point position)
    {
        // keep the marker inside the pallete
        if (position.X < 0)
        {
            // The clamp keeps the marker inside the pallete while the captured mouse moves outside
            // it.
            position.X = 0;
        }
        if (position.X > this.Pallete.ActualWidth)
        {
            position.X = this.Pallete.ActualWidth;
        }
        if (position.Y < 0)
        {
            position.Y = 0;
        }
        if (position.Y > this.Pallete.ActualHeight)
        {
            position.Y = this.Pallete.ActualHeight;
        }

        // render the marker to the new position
        var margin = new Thickness();
        // Subtracting 3 centres the 6px ellipse on the pointer.
        margin.Left = position.X - 3;
        margin.Top = position.Y - 3;
        this.PalleteMarker.Margin = margin;
    }

    /// <summary>
    /// Renders the linear spectrum marker.
    /// </summary>
    /// <param name="colour">Colour to render</param>
    private void RenderPalletMarker(Color colour)
    {
        // make an array of the rgb values
       var rgb = new byte[3] { colour.R, colour.G, colour.B };

        // determine the maximum and minimum rgb values
        var max = Math.Max(rgb[0], Math.Max(rgb[1], rgb[2]));
        var min = Math.Min(rgb[0], Math.Min(rgb[1], rgb[2]));

        // default top margin value
        var margin = new Thickness(0.0);

        // get the height of the linear slider (it is resizable)
        var height = this.Spectrum.ActualHeight;

        // If colors are equal, then there is no need to process the further
        if (max == min)
        {
            // Greys have no hue, so the strip marker stays where it was. This also avoids dividing
            // by max - min = 0.
            return;
        }

        // Each branch finds which sixth of the strip the hue falls in, matching the stop offsets
        // in the XAML, and places the marker proportionally within it. The -2 centres the 4px
        // marker. For (255,128,0): (128/255)*0.167 is about 0.084 of the height.
        if (colour.R == max)
        {
            if (colour.B > min)
            {
                margin.Top = (height * (0.833 + ((double)(max - colour.B) / (double)(max - min) * 0.167))) - 2.00;
            }
            else
            {
                margin.Top = (height * ((double)(colour.G - min) / (double)(max - min)) * 0.167) - 2.00;
            }
        }

        // When several channels equal max, the later branches overwrite the margin, so the blue
        // branch wins over green, and green wins over red.
        if (colour.G == max)
        {
            if (colour.R > min)
            {
                margin.Top = (height * (0.167 + ((double)(max - colour.R) / (double)(max - min) * 0.166))) - 2.00;
            }
            else
            {
                margin.Top = (height * (0.333 + ((double)(colour.B - min) / (double)(max - min) * 0.167))) - 2.00;
            }
        }

        if (colour.B == max)
        {
            if (colour.G > min)
            {
                margin.Top = (height * (0.5 + ((double)(max - colour.G) / (double)(max - min) * 0.167))) - 2.00;
            }
            else
            {
                margin.Top = (height * (0.667 + ((double)(colour.R - min) / (double)(max - min) * 0.166))) - 2.00;
            }
        }

        // render the marker to the new  position
        this.SpectrumMarker.Margin = margin;
    }

    /// <summary>
    /// Gets the pure base colour of the hue of the supplied colour.
    /// </summary>
    /// <param name="colour">Colour to render</param>
    /// <returns>Base colour of the supplied colour's hue</returns>
    private Color GetBaseColor(System.Windows.Media.Color colour)
    {
        var rgb = new byte[3] { colour.R, colour.G, colour.B };
        var max = Math.Max(rgb[0], Math.Max(rgb[1], rgb[2]));
        var min = Math.Min(rgb[0], Math.Min(rgb[1], rgb[2]));
        var baseColor = new byte[3];

        // Calculate the Hue, then make a pure base colour using that hue
        if (max == min)
        {
            // This is WHITE or BLACK - return current spectrum colour
            return this.SpectrumColour;
        }

        // calculate the base colour from the hue
        for (int i = 0; i < 3; i++)
        {
            if (rgb[i] == max)
            {
                baseColor[i] = 255;
            }
            else if (rgb[i] == min)
            {
                baseColor[i] = 0;
            }
            else
            {
                // Stretch the middle channel to 0..255 relative to min and max. For example,
                // (200,100,50) gives 255*(50/150) = 85, so the base colour is (255,85,0).
                baseColor[i] = (byte)(255.0 * ((double)rgb[i] - (double)min) / ((double)max - (double)min));
            }
        }

        // return the new colour
        return System.Windows.Media.Color.FromRgb(baseColor[0], baseColor[1], baseColor[2]);
    }

    /// <summary>
    /// Renders the alpha marker.
    /// </summary>
    /// <param name="colour">Colour to render</param>
    private void RenderSpectrumMarker(Color colour)
    {
        // default marker margin
        var margin = new Thickness(0.0);

        // get control dimensions
        var width = this.Alpha.ActualWidth;

        // alpha value in decimal
        var alpha = (double)colour.A;

        // get decimal value for alpha
        var a = 255.0;
        // This gives the alpha as a fraction for the alpha marker. For example, A = 128 on a 200px
        // slider gives left = 100.4 - 2 = 98.4.
        var dec = alpha / a;

        // calculate the new left margin
        margin.Left = (width * dec) - 2.00;

        // render marker in new position
        this.AlphaMarker.Margin = margin;
    }

    /// <summary>
    /// click event handler for fast selection buttons.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">The event data.</param>
    private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
    {
        // The cast relies on every swatch having a SolidColorBrush background, which named colours
        // in XAML give.
        SolidColorBrush brush = (SolidColorBrush)((Button)sender).Background;
        // Swatch colours are fully opaque, so picking one also resets alpha to 255.
        this.Colour = brush.Color;
    }
  }
}
