using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using pelreto.PrgmDisplay;
using pelreto.PrgmDisplay.Products;

namespace PrgmDisplay.Tests
{
    static class Helpers
    {
        // The main window, shown (buttons click only when visible), on the given model.
        public static MainForm Open(DisplayProduct prod)
        {
            MainForm form = new MainForm();
            form.Show();
            form.cbProduct.SelectedIndex = (int)prod;
            return form;
        }

        // A frame as the display sends it, with its checksum and CR LF.
        public static string Frame(string body)
        {
            return body + "*" + ProgrammableDisplayObj.CalcChecksum(body) + "\r\n";
        }

        // The bezel preview's pixels, as the panel paints them.
        public static byte[] Preview(MainForm form)
        {
            using (Bitmap bmp = new Bitmap(form.pnlPreview.Width, form.pnlPreview.Height, PixelFormat.Format32bppArgb))
            {
                form.pnlPreview.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                BitmapData data = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), ImageLockMode.ReadOnly, bmp.PixelFormat);
                byte[] pixels = new byte[data.Stride * data.Height];
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                bmp.UnlockBits(data);
                return pixels;
            }
        }

        public static string LastLog(MainForm form)
        {
            return form.txtLog.Lines.Last(l => l.Length > 0);
        }
    }
}
