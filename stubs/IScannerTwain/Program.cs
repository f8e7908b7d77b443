// Stand-in for IScannerTwain.exe (the scanner device; not the real TWAIN program).
// frmScanList.Scan starts it as "IScannerTwain.exe <path>", the path's spaces written as '~', and waits for it;
// it "scans" one page: draws a letter-size page with System.Drawing and saves it as a JPEG at that path.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace IScannerTwain
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: IScannerTwain.exe <image path, spaces as ~>");
                return 2;
            }
            string path = string.Join(" ", args).Replace("~", " ");
            DateTime now = DateTime.Now;
            using (Bitmap page = new Bitmap(1275, 1650))
            {
                page.SetResolution(150, 150);
                using (Graphics g = Graphics.FromImage(page))
                using (Font title = new Font(FontFamily.GenericSansSerif, 28, FontStyle.Bold))
                using (Font text = new Font(FontFamily.GenericSansSerif, 14))
                {
                    g.Clear(Color.White);
                    g.DrawRectangle(Pens.Black, 60, 60, page.Width - 120, page.Height - 120);
                    g.DrawString("Scanned document", title, Brushes.Black, 100, 100);
                    g.DrawString("Scanned " + now.ToString("yyyy-MM-dd HH:mm:ss"), text, Brushes.Black, 100, 180);
                    g.DrawString(System.IO.Path.GetFileName(path), text, Brushes.Black, 100, 220);
                    for (int y = 320; y < page.Height - 140; y += 40)
                    {
                        g.DrawLine(Pens.Gray, 100, y, page.Width - 100, y);
                    }
                }
                // through a FileStream, so that Mono's MONO_IOMAP maps a '\' of the path (libgdiplus would take it as is)
                using (FileStream file = File.Create(path))
                {
                    page.Save(file, ImageFormat.Jpeg);
                }
            }
            Console.WriteLine(path);
            return 0;
        }
    }
}
