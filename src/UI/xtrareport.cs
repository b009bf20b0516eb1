/*
 * Splits the report's tree into per-page view data and writes it as PNG, HTML, spreadsheet XML or
 * RTF, and saves or loads the layout as XML. Every export starts with BuildPages, which moves
 * PageIndex and PageCount while each page is built, and page-dependent view data reads them during
 * construction. Pages are chosen for top-level controls by Top alone; nested controls follow their
 * parent.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Export.Web;

namespace DevExpress.XtraReports.UI {
    // The root report. Width and Height are the page size; a top-level control goes on page Top / Height.
    public class XtraReport : XRControl {
        // The page whose view data is being built, and the page count.
        internal int PageIndex, PageCount;

        public XtraReport() {
            Width = 850;
            Height = 1100;
        }

        public override bool CanHaveChildren {
            get { return true; }
        }

        public StringFormat GetStringFormat(TextAlignment alignment, bool wordWrap) {
            StringFormat format = new StringFormat();
            // The alignments count 0 to 8 in rows of three: MiddleRight is 5, so Alignment is 5 %
            // 3 = 2 (Far) and LineAlignment 5 / 3 = 1 (Center).
            format.Alignment = (StringAlignment)((int)alignment % 3);
            format.LineAlignment = (StringAlignment)((int)alignment / 3);
            if (!wordWrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            return format;
        }

        // A view data per page, holding its controls shifted up to it.
        ControlViewData[] BuildPages() {
            // At least one page even with no controls; with Height 1100 a control at Top 2300 is
            // on page 2300 / 1100 = 2, making PageCount 3.
            PageCount = 1;
            foreach (XRControl control in Controls)
                PageCount = System.Math.Max(PageCount, control.Top / Height + 1);
            ControlViewData[] pages = new ControlViewData[PageCount];
            for (PageIndex = 0; PageIndex < PageCount; PageIndex++) {
                List<ControlViewData> page = new List<ControlViewData>();
                // Integer division truncates toward zero, so Top -50 lands on page 0, while Top
                // -1100 gives -1, matches no page and leaves that control out.
                foreach (XRControl control in Controls)
                    if (control.Top / Height == PageIndex) {
                        page.Add(control.GetViewData());
                        // A control at Top 2300 on page 2 gets Bounds.Y 2300 - 2200 = 100; its
                        // children are relative to it and need no shift.
                        page[page.Count - 1].Bounds.Y -= PageIndex * Height;
                    }
                // After the loop PageIndex equals PageCount, so view data built outside it sees a
                // page one past the last.
                pages[PageIndex] = new ControlViewData(this, page.ToArray());
            }
            return pages;
        }
        // In pixels, the pages one below another.
        Rectangle PageBounds(int pageIndex) {
            // Height 1100 hundredths is 1056 pixels and Width 850 is 816, so page 2 starts at y
            // 2112 and three pages make an 816 by 3168 image.
            int height = GraphicsUnitConverter.Convert(Height, Dpi, GraphicsDpi.Pixel);
            return new Rectangle(0, pageIndex * height, GraphicsUnitConverter.Convert(Width, Dpi, GraphicsDpi.Pixel), height);
        }
        // The cell texts in page order.
        void WriteCells(Stream stream, bool rtf, string start, System.Converter<string, string> cell, string end) {
            List<string> values = new List<string>();
            foreach (ControlViewData page in BuildPages())
                foreach (ControlViewData data in page.ChildrenData)
                    data.Control.AddCellValues(values, data, rtf);
            Write(stream, start + string.Concat(values.ConvertAll(cell)) + end);
        }
        static void Write(Stream stream, string text) {
            // Flushed but not disposed, since disposing a StreamWriter closes the caller's stream.
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(text);
            writer.Flush();
        }

        public void ExportToImage(Stream stream) {
            ControlViewData[] pages = BuildPages();
            Rectangle last = PageBounds(pages.Length - 1);
            using (Bitmap image = new Bitmap(last.Width, last.Bottom))
            using (Graphics graphics = Graphics.FromImage(image)) {
                graphics.Clear(Color.White);
                graphics.PageUnit = GraphicsUnit.Pixel;
                for (int i = 0; i < pages.Length; i++)
                    Draw(new GdiGraphics(graphics), PageBounds(i).Location, pages[i]);
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        public void ExportToHtml(Stream stream) {
            ControlViewData[] pages = BuildPages();
            StringWriter html = new StringWriter();
            for (int i = 0; i < pages.Length; i++) {
                HtmlPSControl page = (HtmlPSControl)GetHtmlControl(null, PageBounds(i), PageBounds(i), pages[i]);
                AddChildrenHtmlControl(null, pages[i].ChildrenData, page.ContentCell);
                page.RenderControl(new System.Web.UI.HtmlTextWriter(html));
            }
            Write(stream, "<html><body>" + html + "</body></html>");
        }
        public void ExportToXls(Stream stream) {
            WriteCells(stream, false, "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Report\"><Table>",
                value => "<Row><Cell><Data ss:Type=\"String\">" + System.Security.SecurityElement.Escape(value) + "</Data></Cell></Row>", "</Table></Worksheet></Workbook>");
        }
        public void ExportToRtf(Stream stream) {
            WriteCells(stream, true, @"{\rtf1\ansi ", value => System.Text.RegularExpressions.Regex.Replace(value, @"[\\{}\x80-\uFFFF]",
                m => m.Value[0] > 127 ? @"\u" + (short)m.Value[0] + "?" : @"\" + m.Value) + @"\par ", "}");
        }

        public void SaveLayout(Stream stream) {
            XmlDocument document = new XmlDocument();
            document.AppendChild(SaveLayout(document));
            document.Save(stream);
        }
        public void LoadLayout(Stream stream) {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            LoadLayout(document.DocumentElement);
        }
    }
}
