// Stand-in for TakeScreenShot.exe, the screenshot tool that the program's Screenshot button starts.
// It captures the whole primary screen and saves it as a PNG, named with the date and time, in the
// folder it runs from.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace TakeScreenShot
{
    static class Program
    {
        static void Main()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;

            using (Bitmap shot = new Bitmap(bounds.Width, bounds.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    {g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);}

                string fp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                shot.Save(Path.Combine(fp, "Screenshot " + DateTime.Now.ToString("yyyy-MM-dd HHmmss") + ".png"), ImageFormat.Png);
            }
        }
    }
}
