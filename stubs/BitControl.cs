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
        Label[] _cells = new Label[0];
        ToolTip _toolTip = new ToolTip();

        public BitControl()
        {
            // Tips show even while the window is not the active one.
            _toolTip.ShowAlways = true;
        }

        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                for (int bit = 0; bit < _cells.Length; bit++)
                    _cells[bit].BackColor = ((value >> bit) & 1) != 0 ? Color.LimeGreen : Color.LightGray;
            }
        }

        public int BitCount
        {
            get { return _cells.Length; }
            set
            {
                SuspendLayout();
                Controls.Clear();
                _cells = new Label[value];
                for (int bit = value - 1; bit >= 0; bit--)
                {
                    _cells[bit] = new Label();
                    _cells[bit].Text = bit.ToString();
                    _cells[bit].TextAlign = ContentAlignment.MiddleCenter;
                    _cells[bit].BorderStyle = BorderStyle.FixedSingle;
                    Controls.Add(_cells[bit]);
                }
                Value = _value;
                ResumeLayout();
            }
        }

        public void ClearToolTips()
        {
            _toolTip.RemoveAll();
        }

        public void SetToolTipText(int bit, string text)
        {
            _toolTip.SetToolTip(_cells[bit], text);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            for (int bit = 0; bit < _cells.Length; bit++)
            {
                int left = (_cells.Length - 1 - bit) * ClientSize.Width / _cells.Length;
                int right = (_cells.Length - bit) * ClientSize.Width / _cells.Length;
                _cells[bit].SetBounds(left, 0, right - left, ClientSize.Height);
            }
        }
    }
}
