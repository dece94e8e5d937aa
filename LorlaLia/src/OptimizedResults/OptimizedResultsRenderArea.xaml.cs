/*
 * Lets the user pan the results by dragging inside scrollViewer1, and keeps the content gliding
 * after release. Mouse down records the start point and the scroll offsets, then captures the
 * mouse. Mouse move scrolls by the distance dragged, and mouse up releases the capture. A timer
 * started in the constructor samples the movement per tick into v while the mouse is captured.
 * After release it scrolls by v on each tick and multiplies v by the stored factor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace LorlaLia.OptimizedResults
{
    public partial class OptimizedResultsRenderArea : UserControl
    {
        private readonly DispatcherTimer worldTimer = new DispatcherTimer();

        // BaseLine/Focus point between frames. Not neccessarily the center.
        private Point baseLine;

        // Point where mouse is depressed
        private Point ms;

        // Scroll offset on depression
        private Point offsetStart;

        // Mouse position at the last frame
        private Point ms_start;

        // Speed of the automatic pan
        private Vector v;

        // Friction or drag when dragging
        private double _friction;

        public OptimizedResultsRenderArea()
        {
            this.InitializeComponent();

            // With the stored factor at 0, Friction reads 1. After release, the first tick scrolls
            // to the current baseline, then sets v to zero, so no glide is seen.
            _friction = 0;

            // This is the main timer - need a reasonable framerate, and don't
            // really need it to be accurate with UI threads.  Best to use
            // DispatcherTimer because its events are fired on the Dispatcher,
            // and so you can update UI elements.

            worldTimer.Interval = new TimeSpan(0, 0, 0, 0, 20);

            // A 20 ms interval gives about 50 ticks a second.
            worldTimer.Tick += HandleWorldTimerTick;
            worldTimer.Start();

            // Run the timer only while the control is in the visual tree.
            Loaded += (s, args) => worldTimer.Start();
            Unloaded += (s, args) => worldTimer.Stop();
        }


        // This is an event handler for DispatcherTimer class (worldtimer).
        // The Tick event happens when the DispatcherTimer's Interval (20ms)
        // elapses, so this is our "frame update" routine.  Here we compute a
        // automatic pan based on the last drag, or the difference between
        // the last and the current mouse position (if mouse is captured)
        private void HandleWorldTimerTick(object sender, EventArgs e)
        {
            if (IsMouseCaptured)
            {
                // Compute the vector to use for automatic pan after release.
                Point ms = Mouse.GetPosition(this);

                // v is the previous position minus the current one, which matches the drag
                // direction. If the pointer moved from x=100 to x=90 in one tick, v.X is 10.
                v = ms_start - ms;
                ms_start = ms;
            }
            else
            {
                // Automatic pan (constant movement according to speed determined
                // from release.
                if (v.Length > 1) // 1pix - don't bother if it's too slow
                {
                    // Move ScrollViewer by 1 frame.
                    scrollViewer1.ScrollToHorizontalOffset(baseLine.X);
                    scrollViewer1.ScrollToVerticalOffset(baseLine.Y);

                    // Store for next frame
                    baseLine.X += v.X;
                    // The baseline advances only after the scroll, so each tick shows the position
                    // worked out in the tick before.
                    baseLine.Y += v.Y;

                    // Slow down for next frame.
                    v *= _friction;
                }
            }
        }


        /// <summary>
        /// Stores the 'friction" (how quickly it slows down after release) in a
        /// private variable.  Here we clamp it to the range (0..1) to prevent a
        /// runaway panner which will never stop.  Oh, and we invert it, so a
        /// friction of 1 is high friction.
        /// </summary>
        public Double Friction
        {
            get { return 1-_friction; }
            // Setting 0.2 stores 0.8, so a speed of 10 pixels falls below the 1-pixel cutoff after
            // about eleven ticks. Setting 1.5 stores 0.
            set {_friction = Math.Min(Math.Max(1 - value, 0), 1);}
        }

        /// <summary>
        /// Tells the render area how much room the layout has, for scale-to-fit.
        /// </summary>
        private void ScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var renderArea = DataContext as TabOptimizedResultsRenderArea;
            if (renderArea != null)
                renderArea.SetContainerSize(e.NewSize.Width, e.NewSize.Height);
        }

        /// <summary>
        /// Mouse down over the scroll viewer - remember where the drag starts
        /// and capture the mouse.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            if (scrollViewer1.IsMouseOver)
            {
                ms = e.GetPosition(this);
                // The offsets are saved so that mouse move adds the drag distance to where the
                // scroll started, not to the current offset.
                offsetStart.X = scrollViewer1.HorizontalOffset;
                offsetStart.Y = scrollViewer1.VerticalOffset;

                // ScrollAll appears only when the content is wider or taller than the viewport.
                this.Cursor = (scrollViewer1.ExtentWidth > scrollViewer1.ViewportWidth ||
                               scrollViewer1.ExtentHeight > scrollViewer1.ViewportHeight)
                                  ? Cursors.ScrollAll
                                  : Cursors.Arrow;
                // Capture keeps move and up events coming to this control outside its bounds, and
                // it switches the timer to sampling.
                this.CaptureMouse();
            }
            base.OnPreviewMouseDown(e);
        }

        /// <summary>
        /// Drag occurring - this will only happen while the mouse is captured
        /// (i.e. after mouse button down and before mouse button up)
        /// </summary>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            if (this.IsMouseCaptured)
            {
                Point current = e.GetPosition(this);

                // Dragging the pointer 30 pixels left makes delta.X 30, so the horizontal offset
                // rises by 30 and the content follows the pointer.
                Point delta = new Point(ms.X - current.X, ms.Y - current.Y);

                baseLine.X = offsetStart.X + delta.X;
                baseLine.Y = offsetStart.Y + delta.Y;

                scrollViewer1.ScrollToHorizontalOffset(baseLine.X);
                scrollViewer1.ScrollToVerticalOffset(baseLine.Y);
            }
            base.OnPreviewMouseMove(e);
        }

        /// <summary>
        /// Mouse button up - release the mouse, after which the automatic pan
        /// continues with the speed of the last drag.
        /// </summary>
        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            if (this.IsMouseCaptured)
            {
               this.Cursor = Cursors.Arrow;
               // Releasing capture hands control to the timer, which glides with the last sampled
               // v.
               this.ReleaseMouseCapture();
            }
            base.OnPreviewMouseUp(e);
        }
    }
}
