// Stand-in for DBPanel of the maker's shared controls library (pelreto.Controls), which is not
// available here. A double-buffered panel: callers draw into GCOffscreen, a Graphics on a bitmap
// the size of the client area, and the bitmap is shown when the panel paints.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelreto.Controls
{
    public class DBPanel : Panel
    {
        Bitmap _offscreen;
        Graphics _gc;

        public DBPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Graphics GCOffscreen
        {
            get
            {
                if (_gc == null)
                {
                    _offscreen = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
                    _gc = Graphics.FromImage(_offscreen);
                }
                return _gc;
            }
        }

        // The bitmap is dropped before SizeChanged is raised, so handlers draw into one of the new size.
        protected override void OnSizeChanged(EventArgs e)
        {
            FreeOffscreen();
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_offscreen != null)
                e.Graphics.DrawImageUnscaled(_offscreen, 0, 0);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                FreeOffscreen();
            base.Dispose(disposing);
        }

        void FreeOffscreen()
        {
            if (_gc != null) _gc.Dispose();
            if (_offscreen != null) _offscreen.Dispose();
            _gc = null;
            _offscreen = null;
        }
    }
}
