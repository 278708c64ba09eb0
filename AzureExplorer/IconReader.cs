using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AzureExplorer
{
    /// <summary>
    /// Draws the folder, drive and document icons with System.Drawing, each in the pixel size of
    /// an IconSize.
    /// </summary>
    public class IconReader
    {
        public enum IconSize
        {
            Small,
            Large,
            ExtraLarge,
            Jumbo
        }

        /// <summary>
        /// What a list shows beside the icon: the item's name and the text of its Type column.
        /// </summary>
        public struct IconInfo
        {
            public string szDisplayName;
            public string szTypeName;
        }

        /// <summary>
        /// Small 16, Large 32, ExtraLarge 48 and Jumbo 256 pixels square.
        /// </summary>
        public static int GetPixels(IconSize size)
        {
            switch (size)
            {
                case IconSize.Small:
                    return 16;
                case IconSize.Large:
                    return 32;
                case IconSize.ExtraLarge:
                    return 48;
                default:
                    return 256;
            }
        }

        public static Bitmap GetFolderIcon(IconSize size)
        {
            return Draw(size, Color.FromArgb(255, 206, 92), Color.FromArgb(184, 134, 32), null,
                new PointF(1, 3), new PointF(6, 3), new PointF(7.5f, 5), new PointF(15, 5), new PointF(15, 14), new PointF(1, 14));
        }

        public static Bitmap GetDriveIcon(IconSize size)
        {
            return Draw(size, Color.FromArgb(205, 208, 214), Color.FromArgb(96, 100, 108),
                (g, pen) => g.FillRectangle(Brushes.LimeGreen, 11, 9.5f, 2, 1.5f),
                new PointF(1, 5), new PointF(15, 5), new PointF(15, 12), new PointF(1, 12));
        }

        public static Bitmap GetFileIcon(IconSize size)
        {
            return Draw(size, Color.White, Color.FromArgb(120, 120, 120),
                (g, pen) =>
                {
                    g.DrawLines(pen, new[] { new PointF(10, 1), new PointF(10, 4), new PointF(13, 4) });
                    for (int y = 7; y < 14; y += 2)
                        g.DrawLine(Pens.SteelBlue, 5, y, 11, y);
                },
                new PointF(3, 1), new PointF(10, 1), new PointF(13, 4), new PointF(13, 15), new PointF(3, 15));
        }

        /// <summary>
        /// Scales a 16 unit square to the size's pixels, fills and outlines the shape (at most 3
        /// pixels wide), then draws its details on top.
        /// </summary>
        private static Bitmap Draw(IconSize size, Color fill, Color border, Action<Graphics, Pen> details, params PointF[] outline)
        {
            int pixels = GetPixels(size);
            Bitmap icon = new Bitmap(pixels, pixels);
            using (Graphics g = Graphics.FromImage(icon))
            using (SolidBrush brush = new SolidBrush(fill))
            using (Pen pen = new Pen(border, Math.Min(0.8f, 48f / pixels)))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.ScaleTransform(pixels / 16f, pixels / 16f);
                g.FillPolygon(brush, outline);
                g.DrawPolygon(pen, outline);
                if (details != null)
                    details(g, pen);
            }
            return icon;
        }
    }
}
