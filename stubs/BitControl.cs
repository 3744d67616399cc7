// Stand-in for BitControl of the maker's shared controls library (PELRETO.Controls), which is not
// available here. It shows a status word as a row of bit cells, set bits lit, the most significant
// bit on the left, and gives each cell a tooltip.
using System.Drawing;
using System.Windows.Forms;

namespace PELRETO.Controls
{
    public class BitControl : Control
    {
        int _value;
        int _bitCount = 8;
        int _tipBit = -1;
        string[] _tips = new string[32];
        ToolTip _toolTip = new ToolTip();

        public BitControl()
        {
            DoubleBuffered = true;
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; Invalidate(); }
        }

        public int BitCount
        {
            get { return _bitCount; }
            set { _bitCount = value; Invalidate(); }
        }

        public void ClearToolTips()
        {
            _tips = new string[32];
            _tipBit = -1;
        }

        public void SetToolTipText(int bit, string text)
        {
            _tips[bit] = text;
            _tipBit = -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int bit = _bitCount - 1 - e.X * _bitCount / ClientSize.Width;
            if (bit != _tipBit && bit >= 0 && bit < _bitCount)
            {
                _tipBit = bit;
                _toolTip.SetToolTip(this, "Bit " + bit + ": " + _tips[bit]);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            float w = (float)ClientSize.Width / _bitCount;
            StringFormat center = new StringFormat();
            center.Alignment = center.LineAlignment = StringAlignment.Center;
            for (int i = 0; i < _bitCount; i++)
            {
                int bit = _bitCount - 1 - i;
                RectangleF r = new RectangleF(i * w, 0, w - 1, ClientSize.Height - 1);
                e.Graphics.FillRectangle(((_value >> bit) & 1) != 0 ? Brushes.LimeGreen : Brushes.LightGray, r);
                e.Graphics.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                e.Graphics.DrawString(bit.ToString(), Font, Brushes.Black, r, center);
            }
        }
    }
}
