/*
 * Lets the user pan the results scroll viewer by dragging it, with an optional glide after
 * release. A mouse down over the scroll viewer records the click point and the starting offsets,
 * then captures the mouse. Mouse moves set the offsets to the starting offsets plus the drag
 * distance. A 20 ms timer samples the pointer while the mouse is captured, storing the movement
 * per tick as a speed. After release, the timer keeps scrolling by that speed, multiplying it by
 * the friction factor each tick until its length is 1 or less.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    ///     Interaction logic for OptimizedResultsView.xaml
    /// </summary>
    public partial class OptimizedResultsView
    {
        private DispatcherTimer m_worldTimer = new DispatcherTimer();

        //Reposition variables
        private Point m_mouseClickPosition;

        /// <summary>
        /// Scroll offsets at the moment of the click. The drag distance is added to these.
        /// </summary>
        private Point m_mouseClickPositionHV;

        private Point m_mousePosition;
        /// <summary>
        /// Target scroll offsets, set by drag moves and advanced by the glide.
        /// </summary>
        private Point m_mousePositionHV;
        /// <summary>
        /// Previous pointer position minus current, per tick. It points opposite to the pointer's
        /// motion, just as the drag does.
        /// </summary>
        private Vector m_speed;
        private double m_worldFriction;

        public OptimizedResultsView()
        {
            InitializeComponent();

            // A factor of 0 zeroes the speed on the first glide tick, so there is no lasting glide
            // unless Friction is set.
            m_worldFriction = 0.0;

            m_worldTimer.Interval = new TimeSpan(0, 0, 0, 0, 20);
            m_worldTimer.Tick += HandleWorldTimerTick;
            m_worldTimer.Start();
            Loaded += (sender, e) => m_worldTimer.Start();
            Unloaded += (sender, e) => m_worldTimer.Stop();
        }

        private void HandleWorldTimerTick(object sender, EventArgs e)
        {
            if (IsMouseCaptured)
            {
                var position = Mouse.GetPosition(this);
                m_speed = m_mousePosition - position;
                m_mousePosition = position;
            }
            else
            {
                // The glide scrolls to the current target, then advances it by the speed and
                // decays the speed.
                if (m_speed.Length > 1)
                {
                    m_scrollViewer.ScrollToHorizontalOffset(m_mousePositionHV.X);
                    m_scrollViewer.ScrollToVerticalOffset(m_mousePositionHV.Y);
                    m_mousePositionHV.X += m_speed.X;
                    m_mousePositionHV.Y += m_speed.Y;
                    m_speed *= m_worldFriction;
                }
            }
        }

        public double Friction
        {
            get { return 1.0 - m_worldFriction; }
            // Stores 1 minus the value, clamped to 0..1. For example, Friction 0.1 gives a factor
            // of 0.9, and a speed of 10 stays above 1 for about 22 ticks. A Friction of 1 or more
            // gives a factor of 0.
            set { m_worldFriction = Math.Min(Math.Max(1.0 - value, 0.0), 1.0); }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            if (m_scrollViewer.IsMouseOver)
            {
                m_mouseClickPosition = e.GetPosition(this);
                m_mouseClickPositionHV.X = m_scrollViewer.HorizontalOffset;
                m_mouseClickPositionHV.Y = m_scrollViewer.VerticalOffset;

                // The pan cursor shows only when the content is larger than the viewport in at
                // least one direction.
                if (m_scrollViewer.ExtentWidth > m_scrollViewer.ViewportWidth ||
                    m_scrollViewer.ExtentHeight > m_scrollViewer.ViewportHeight)
                    Cursor = Cursors.ScrollAll;
                else
                    Cursor = Cursors.Arrow;

                // Capturing the mouse keeps move and up events arriving even outside the view, and
                // makes the timer sample the pointer.
                CaptureMouse();
            }

            // The event is not marked handled, so child elements still receive the click.
            base.OnPreviewMouseDown(e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            if (IsMouseCaptured)
            {
                var mousePosition = e.GetPosition(this);
                // For example, a click at (100,50) with offsets (200,0) and a move to (60,50)
                // gives a delta of (40,0) and a horizontal offset of 240.
                var dragDelta = new Point(m_mouseClickPosition.X - mousePosition.X,
                                          m_mouseClickPosition.Y - mousePosition.Y);
                m_mousePositionHV.X = m_mouseClickPositionHV.X + dragDelta.X;
                m_mousePositionHV.Y = m_mouseClickPositionHV.Y + dragDelta.Y;

                m_scrollViewer.ScrollToHorizontalOffset(m_mousePositionHV.X);
                m_scrollViewer.ScrollToVerticalOffset(m_mousePositionHV.Y);
            }

            base.OnPreviewMouseMove(e);
        }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            if (IsMouseCaptured)
            {
                Cursor = Cursors.Arrow;
                // Releasing capture ends the drag and lets the next timer tick begin the glide.
                ReleaseMouseCapture();
            }

            base.OnPreviewMouseUp(e);
        }
    }
}
