/*
 * Shows a thumbnail of a content source with a red frame marking the part in view, and lets the
 * user zoom with the track bar or the auto-zoom box and scroll by dragging or clicking in the
 * thumbnail. All geometry is recomputed on demand from the source: BitmapRectangle fits the
 * content into the canvas minus a margin, and FrameRectangle maps the source's view bounds into
 * that rectangle. UpdateAll runs on load and again from OnDropDown; it redraws the cached page
 * bitmap and syncs both controls from the source, and the initializing counter keeps those
 * programmatic changes from being sent back to the source. User actions go through RefreshFrame,
 * which repaints the canvas only when the frame has moved.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common.Drawing;

namespace TelbeRo.Common.Forms
{
    internal partial class ZoomControl : UserControl
    {
        /// <summary>
        /// Gap in pixels kept between the canvas edge and the thumbnail; the same value is passed
        /// to the drop shadow.
        /// </summary>
        private const int PosMargin = 6;

        RectangularDropShadow shadow = new RectangularDropShadow(PosMargin, 0.9f);

        private IZoomControlSource source;
        /// <summary>
        /// Cached rendering of the content at thumbnail size, rebuilt only by UpdateBitmap; the
        /// paint handler draws it at the current rectangle's position without rescaling, so it
        /// keeps the size it had at the last UpdateAll.
        /// </summary>
        private Bitmap pageBitmap;

        internal ZoomControl( IZoomControlSource source )
        {
            InitializeComponent();
            canvas.SetDoubleBuffered( true );

            this.source = source;
        }

        #region *prop

        /// <summary>
        /// Thumbnail area in canvas coordinates, recomputed on each access from the current canvas
        /// and content sizes, so every user of it follows resizes.
        /// </summary>
        private Rectangle BitmapRectangle
        {
            get
            {
                var rect = canvas.ClientRectangle.Deflate(PosMargin);
                return Utility.GetMaxRect( rect, source.ContentSize.ToSize(), true );
            }
        }

        private float BitmapScale
        {
            get
            {
                // Thumbnail pixels per content unit across the width; e.g. content 800 wide drawn
                // 200 wide gives 0.25.
                return (float)BitmapRectangle.Width / source.ContentSize.Width;
            }
        }

        private Rectangle FrameRectangle
        {
            get
            {
                Rectangle rect = BitmapRectangle;
                var frameRect = source.ContentViewBounds.ToRectangle();
                var contentSize = source.ContentSize;

                var scale = BitmapScale;

                var left = (int)(frameRect.X * scale) + rect.X;
                var top = (int)(frameRect.Y * scale) + rect.Y;
                var right = (int)(frameRect.Right * scale) + rect.X;
                var bottom = (int)(frameRect.Bottom * scale) + rect.Y;

                // Each edge is scaled and truncated on its own, so a view that reaches the
                // content's right or bottom edge is snapped to the thumbnail's edge; e.g. content
                // 1000 wide in a 333-pixel thumbnail gives a scale near 0.333, and truncating 1000
                // × scale can land one pixel short of rect.Right.
                if ( frameRect.Right == contentSize.Width )
                {
                    right = rect.Right;
                }

                if ( frameRect.Bottom == contentSize.Height )
                {
                    bottom = rect.Bottom;
                }

                return new Rectangle( left,
                                      top,
                                      right - left,
                                      bottom - top );
            }
        }

        #endregion

        #region *util

        /// <summary>
        /// Releases the previous bitmap, allocates one the size of the current thumbnail area, and
        /// lets the source draw into it at that size.
        /// </summary>
        private void UpdateBitmap()
        {
            var destsize = BitmapRectangle.Size;
            Utility.ReleaseObj( ref pageBitmap );
            pageBitmap = new Bitmap( destsize.Width, destsize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb );

            using ( var g = Graphics.FromImage( pageBitmap ) )
            {
                source.DrawContent( g, destsize );
            }
        }

        /// <summary>
        /// A nesting counter rather than a flag, so InitControl calls may nest; while it is above
        /// zero, autoZoomCheckBox_CheckedChanged does not pass the box's state to the source, and
        /// the finally keeps the count balanced if the action throws.
        /// </summary>
        private int initializing;
        private void InitControl( Action action )
        {
            ++initializing;
            try
            {
                action();
            }
            finally
            {
                --initializing;
            }
        }

        private void UpdateZoomTrackBarValue()
        {
            // A zoom scale of 1.0 maps to 100, and values outside the bar's range are clamped
            // first because TrackBar.Value rejects values outside Minimum..Maximum.
            zoomTrackBar.Value = Utility.Clipping( (int)( source.ZoomScale * 100 ), zoomTrackBar.Minimum, zoomTrackBar.Maximum );
        }

        private void UpdateAll()
        {
            InitControl( () =>
                         {
                             UpdateBitmap();
                             UpdateZoomTrackBarValue();
                             // Setting Checked raises CheckedChanged, which is ignored here
                             // because InitControl has raised the counter.
                             autoZoomCheckBox.Checked = source.IsAutoZoom;
                         } );
        }

        #endregion

        #region *event

        internal void OnDropDown( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // Before the handle exists nothing is refreshed; OnLoad performs the first UpdateAll
            // then.
            if ( IsHandleCreated )
            {
                UpdateAll();
            }
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            UpdateAll();
        }
        #endregion

        #region *handler

        /// <summary>
        /// Draws the shadow, then the cached bitmap unscaled at the thumbnail's position, then the
        /// frame; Inset alignment keeps the 2-pixel pen inside FrameRectangle, and antialiasing is
        /// off so the lines stay sharp.
        /// </summary>
        private void canvas_Paint( object sender, PaintEventArgs e )
        {
            var g = e.Graphics;
            var rect = BitmapRectangle;
            shadow.Render( g, rect );
            g.DrawImage( pageBitmap, rect.Location );

            using ( var pen = new Pen( Color.Red, 2 ) )
            {
                pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                g.DrawRectangle( pen, FrameRectangle );
            }
        }

        /// <summary>
        /// Compares the frame before and after the action and calls Refresh, a synchronous repaint,
        /// only if it moved, so changes that leave the frame in place cost no repaint.
        /// </summary>
        void RefreshFrame( Action action )
        {
            Rectangle oldRectangle = FrameRectangle;
            action();
            if ( oldRectangle != FrameRectangle )
            {
                canvas.Refresh();
            }
        }

        private void zoomTrackBar_Scroll( object sender, EventArgs e )
        {
            if ( autoZoomCheckBox.Checked )
            {
                // Moving the bar by hand leaves auto-zoom; the uncheck goes through InitControl so
                // its CheckedChanged does not call SetZoom with the old scale.
                InitControl( () => autoZoomCheckBox.Checked = false );
            }

            // Snaps to 100 when within 4 of it; e.g. 97 becomes 100, while 95 stays.
            if ( Math.Abs( 100 - zoomTrackBar.Value ) < 5 )
            {
                zoomTrackBar.Value = 100;
            }

            // The bar value becomes a factor, e.g. 150 gives 1.5, with auto-zoom off.
            RefreshFrame( () => { source.SetZoom( false, zoomTrackBar.Value / 100.0f ); } );
        }

        private void autoZoomCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            // Only user clicks reach the source: it keeps the current scale and switches
            // auto-zoom, and when switched on, the bar then follows whatever scale the source
            // chose.
            if ( initializing == 0 )
            {
                RefreshFrame( () => { source.SetZoom( autoZoomCheckBox.Checked, source.ZoomScale ); } );
                if ( autoZoomCheckBox.Checked )
                {
                    UpdateZoomTrackBarValue();
                }
            }
        }

        /// <summary>
        /// Mouse and scroll positions saved at mouse-down; a frame drag moves the view relative to
        /// these.
        /// </summary>
        Point dragBeginMousePoint, dragBeginScrollPoint;
        bool dragFrame;

        private void canvas_MouseDown( object sender, MouseEventArgs e )
        {
            dragBeginMousePoint = e.Location;
            dragBeginScrollPoint = source.ScrollPosition;
            // A press inside the frame starts a relative drag; a press outside runs the move
            // handler with the same event, so the view jumps to be centred on that point at once.
            if ( FrameRectangle.Contains( e.Location ) )
            {
                dragFrame = true;
            }
            else
            {
                dragFrame = false;
                canvas_MouseMove( sender, e );
            }
        }

        private void canvas_MouseMove( object sender, MouseEventArgs e )
        {
            // Acts only while the canvas has mouse capture, so plain hovering does nothing.
            if ( canvas.Capture )
            {
                var contentSize = source.ContentSizeAsPixel;
                // Content pixels per thumbnail pixel; e.g. 2000-pixel content in a 250-pixel
                // thumbnail gives 8, so a 10-pixel drag scrolls 80.
                var ratio = (float)contentSize.Width / BitmapRectangle.Width;

                if ( dragFrame )
                {
                    // The offset is measured from the press point, not the previous move, so
                    // truncation does not build up over a long drag; the saved scroll position is
                    // negated before the offset is added.
                    var xOffset = ( e.Location.X - dragBeginMousePoint.X ) * ratio;
                    var yOffset = ( e.Location.Y - dragBeginMousePoint.Y ) * ratio;

                    RefreshFrame( () =>
                                  {
                                      source.ScrollPosition = new Point( -dragBeginScrollPoint.X + (int)xOffset,
                                                                         -dragBeginScrollPoint.Y + (int)yOffset );
                                  } );
                }
                else
                {
                    Rectangle rect = BitmapRectangle;
                    RectangleF contentBounds = source.ClientRectangle;

                    // Maps the pointer to content pixels and subtracts half the source's client
                    // size to centre the view there; e.g. 50 pixels into the thumbnail at ratio 8
                    // with a client 600 wide gives x = 400 − 300 = 100.
                    var newLoc = new Point(
                        (int)( ( e.X - rect.X ) * ratio - contentBounds.Width / 2 ),
                        (int)( ( e.Y - rect.Y ) * ratio - contentBounds.Height / 2 ) );

                    RefreshFrame( () =>
                                  {
                                      source.ScrollPosition = newLoc;
                                  } );
                }
            }
        }
        #endregion
    }
}
