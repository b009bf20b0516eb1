// Stands in for the printing library: page info kinds, alignment, graphics, styles, padding, units.
using System.Drawing;

namespace DevExpress.XtraPrinting {
    public enum PageInfo { Number = 1, NumberOfTotal = 2, RomLowNumber = 4, RomHiNumber = 8, DateTime = 16, UserName = 32 }

    // Rows of three: the row is the vertical alignment, the place in it the horizontal one.
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    public interface IGraphics {
        GraphicsUnit PageUnit { get; }
        RectangleF ClipBounds { get; set; }
        void DrawString(string s, Font font, Brush brush, RectangleF bounds, StringFormat format);
    }

    public class GdiGraphics : IGraphics {
        Graphics graphics;
        public GdiGraphics(Graphics graphics) { this.graphics = graphics; }
        public GraphicsUnit PageUnit { get { return graphics.PageUnit; } }
        public RectangleF ClipBounds {
            get { return graphics.ClipBounds; }
            set { graphics.SetClip(value); }
        }
        public void DrawString(string s, Font font, Brush brush, RectangleF bounds, StringFormat format) {
            graphics.DrawString(s, font, brush, bounds, format);
        }
    }

    public class BrickStyle {
        public static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 9.75f);
        public Font Font = DefaultFont;
        public Color ForeColor = Color.Black;
        public PaddingInfo Padding;
    }

    public struct PaddingInfo {
        public int Left, Right, Top, Bottom;
        public float Dpi;
        public PaddingInfo(int left, int right, int top, int bottom, float dpi) {
            Left = left; Right = right; Top = top; Bottom = bottom; Dpi = dpi;
        }
    }

    public static class GraphicsDpi {
        public const float HundredthsOfAnInch = 100f;
        public const float Pixel = 96f;
        // By GraphicsUnit: World, Display, Pixel, Point, Inch, Document, Millimeter.
        static readonly float[] unitDpi = { Pixel, Pixel, Pixel, 72f, 1f, 300f, 25.4f };
        public static float UnitToDpi(GraphicsUnit unit) { return unitDpi[(int)unit]; }
    }

    public static class GraphicsUnitConverter {
        public static float Convert(float value, float fromDpi, float toDpi) { return value * toDpi / fromDpi; }
        public static int Convert(int value, float fromDpi, float toDpi) { return (int)System.Math.Round(Convert((float)value, fromDpi, toDpi)); }
        // The padding's sides as the rectangle's Left, Top, Right, Bottom.
        public static RectangleF Convert(PaddingInfo padding, float toDpi) {
            return Convert(RectangleF.FromLTRB(padding.Left, padding.Top, padding.Right, padding.Bottom), padding.Dpi, toDpi);
        }
        public static RectangleF Convert(RectangleF rect, float fromDpi, float toDpi) {
            return new RectangleF(Convert(rect.X, fromDpi, toDpi), Convert(rect.Y, fromDpi, toDpi), Convert(rect.Width, fromDpi, toDpi), Convert(rect.Height, fromDpi, toDpi));
        }
    }
}

namespace DevExpress.XtraPrinting.Native {
    public static class PSConvert {
        public static string ToRomanString(int value) {
            int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            string[] numerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            string result = "";
            for (int i = 0; i < values.Length; i++)
                for (; value >= values[i]; value -= values[i])
                    result += numerals[i];
            return result;
        }
    }

    public static class RectHelper {
        public static bool IsRectAreaEmpty(RectangleF rect) { return rect.Width <= 0 || rect.Height <= 0; }
    }
}
