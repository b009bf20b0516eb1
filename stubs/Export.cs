// Stands in for the printing library's export layer: HTML tables and cells, and export cell data.
using System.Drawing;
using System.Web.UI.WebControls;

namespace DevExpress.XtraPrinting.Export {
    public enum BrickViewDataKind { TableCellValue }

    public class BrickViewData {
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        public object this[BrickViewDataKind kind] {
            get { return values[kind]; }
            set { values[kind] = value; }
        }
    }
}

namespace DevExpress.XtraPrinting.Export.XLS {
    public class XlsExportOptions { }
}

namespace DevExpress.XtraPrinting.Export.Rtf {
    public class RtfExportHelper { }
}

namespace DevExpress.XtraPrinting.Export.Web {
    public interface IScriptContainer { }

    // A one-cell table; what a control shows goes into its content cell.
    public class HtmlPSControl : Table {
        public readonly TableCell ContentCell = new TableCell();
        public HtmlPSControl() {
            ContentCell.Style["position"] = "relative";
            Rows.Add(new TableRow());
            Rows[0].Cells.Add(ContentCell);
        }
    }

    public static class HtmlHelper {
        public static void SetCellContent(TableCell cell, string text, StringFormat format) {
            cell.Text = System.Web.HttpUtility.HtmlEncode(text);
            cell.HorizontalAlign = (HorizontalAlign)((int)format.Alignment + 1);
            cell.VerticalAlign = (VerticalAlign)((int)format.LineAlignment + 1);
            cell.Wrap = (format.FormatFlags & StringFormatFlags.NoWrap) == 0;
        }
        public static void ApplyPadding(TableCell cell, PaddingInfo padding) {
            RectangleF p = GraphicsUnitConverter.Convert(padding, GraphicsDpi.Pixel);
            cell.Style["padding"] = string.Format("{0:0}px {1:0}px {2:0}px {3:0}px", p.Top, p.Right, p.Bottom, p.Left);
        }
    }
}
