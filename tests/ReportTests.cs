/*
 * xUnit tests that run XtraReport's exports and layout through memory streams and check their text
 * or pixels. Export rewinds the stream for reading, XlsTexts reduces the spreadsheet export to its
 * cell texts, ThreePages puts one page info on each of three pages, and Ink measures the non-white
 * part of the PNG. The page-info texts expected for each kind and start number are stated only by
 * the assertions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Xunit;

public class ReportTests {
    static MemoryStream Export(Action<Stream> export) {
        MemoryStream stream = new MemoryStream();
        export(stream);
        stream.Position = 0;
        return stream;
    }
    static string Text(Action<Stream> export) {
        return new StreamReader(Export(export)).ReadToEnd();
    }
    static string XlsTexts(XtraReport report) {
        // Each run of adjacent tags becomes one space, so three cells read "1/3 2/3 3/3", and
        // empty cells add no extra space.
        return Regex.Replace(Text(report.ExportToXls), "(<[^>]+>)+", " ").Trim();
    }
    static XtraReport ThreePages(PageInfo kind, string format, int start) {
        XtraReport report = new XtraReport();
        // Tops 0, 1100 and 2200 with the default Height of 1100 put one control on each of pages
        // 0, 1 and 2.
        for (int top = 0; top < 3300; top += 1100)
            report.Controls.Add(new XRPageInfo { PageInfo = kind, Format = format, StartPageNumber = start, Top = top });
        return report;
    }
    // The part of the page image that is not white, in pixels.
    static Rectangle Ink(XtraReport report) {
        Bitmap image = new Bitmap(Export(report.ExportToImage));
        Rectangle ink = Rectangle.Empty;
        // ToArgb of opaque white is -1. The first ink pixel starts the box, since a union with
        // Rectangle.Empty would stretch it to 0,0.
        for (int y = 0; y < image.Height; y++)
            for (int x = 0; x < image.Width; x++)
                if (image.GetPixel(x, y).ToArgb() != -1)
                    ink = ink.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(ink, new Rectangle(x, y, 1, 1));
        return ink;
    }
    /// <summary>
    /// Its DesignMode of true makes Component.DesignMode true for the panel it is given to.
    /// </summary>
    class DesignSite : ISite {
        public IComponent Component { get; set; }
        public IContainer Container { get; set; }
        public bool DesignMode { get { return true; } }
        public string Name { get; set; }
        public object GetService(Type serviceType) { return null; }
    }

    [Theory]
    [InlineData(PageInfo.NumberOfTotal, "", 5, "5/7 6/7 7/7")]
    [InlineData(PageInfo.NumberOfTotal, "", 0, "0/3 1/3 2/3")]
    [InlineData(PageInfo.Number, "Page {0}", 1, "Page 1 Page 2 Page 3")]
    [InlineData(PageInfo.RomHiNumber, "", 4, "IV V VI")]
    [InlineData(PageInfo.RomLowNumber, "", 4, "iv v vi")]
    [InlineData(PageInfo.DateTime, "", 1, "{0:D} {0:D} {0:D}")]
    [InlineData(PageInfo.DateTime, "In {0:yyyy}", 1, "In {0:yyyy} In {0:yyyy} In {0:yyyy}")]
    [InlineData(PageInfo.UserName, "", 1, "{1} {1} {1}")]
    public void PageTextsFollowKindAndStart(PageInfo kind, string format, int start, string texts) {
        // The date and user rows are format strings, filled with DateTime.Now and
        // Environment.UserName before comparing.
        Assert.Equal(string.Format(texts, DateTime.Now, Environment.UserName), XlsTexts(ThreePages(kind, format, start)));
    }

    [Fact]
    public void RtfCellsHoldPageTexts() {
        Assert.Contains(@"1/3\par 2/3\par 3/3\par", Text(ThreePages(PageInfo.NumberOfTotal, "", 1).ExportToRtf));
    }

    [Fact]
    public void NegativeStartAndChildOfPageInfoAreRefused() {
        Assert.Throws<ArgumentOutOfRangeException>(() => new XRPageInfo().StartPageNumber = -1);
        // InvalidOperationException is what XRControlCollection.InsertItem throws when
        // CanHaveChildren is false.
        Assert.Throws<InvalidOperationException>(() => new XRPageInfo().Controls.Add(new XRPanel()));
    }

    [Fact]
    public void TextIsDrawnInsidePaddingAndPanelAndHintOnlyWhenEmptyInDesigner() {
        XtraReport report = new XtraReport { Width = 500, Height = 200 };
        XRPanel panel = new XRPanel { Left = 100, Top = 100 };
        report.Controls.Add(panel);
        Assert.True(Ink(report).IsEmpty);
        panel.Site = new DesignSite();
        Rectangle hint = Ink(report);
        // The panel's 300 by 75 hundredths at 100,100 are 288 by 72 pixels at 96,96, so the hint
        // stays inside the panel.
        Assert.True(!hint.IsEmpty && new Rectangle(96, 96, 288, 72).Contains(hint));
        // 350 to 400 by 130 to 145 hundredths are 336 to 384 by 124.8 to 139.2 pixels, which the
        // asserted box rounds outward.
        panel.Controls.Add(new XRPageInfo { Left = 200, Top = 20, Padding = new PaddingInfo(50, 0, 10, 0, 100) });
        // Its client area less the padding: 350 to 400 by 130 to 145 hundredths.
        Assert.True(Rectangle.FromLTRB(336, 124, 384, 140).Contains(Ink(report)));
    }

    [Fact]
    public void HtmlPadsPageTextAndNestsPanelChildren() {
        XtraReport report = new XtraReport();
        report.Controls.Add(new XRPanel());
        report.Controls[0].Controls.Add(new XRPageInfo());
        string html = Text(report.ExportToHtml);
        Assert.Contains("width:288px;height:72px", html);
        // 2 hundredths is 1.92 pixels, printed as 2px, in top, right, bottom, left order.
        Assert.Contains("padding:0px 2px 0px 2px;\">1/1</td>", html);
        // No table closes before the page text, so its table lies inside the panel's rather than
        // after it.
        Assert.DoesNotContain("</table>", html.Remove(html.IndexOf("1/1")));
    }

    [Fact]
    public void LayoutRoundTripKeepsTreeAndProperties() {
        XtraReport report = new XtraReport(), loaded = new XtraReport();
        // Top 1150 puts the panel on the second page (1150 / 1100 = 1), and the page info at Top
        // 40 on the first.
        report.Controls.Add(new XRPanel { Left = 30, Top = 1150 });
        report.Controls[0].Controls.Add(new XRPageInfo { PageInfo = PageInfo.Number, Format = "Page {0}", StartPageNumber = 3, Padding = new PaddingInfo(1, 2, 3, 4, 100) });
        report.Controls.Add(new XRPageInfo { PageInfo = PageInfo.RomLowNumber, Top = 40 });
        loaded.LoadLayout(Export(report.SaveLayout));
        string layout = Text(loaded.SaveLayout);
        Assert.Equal(Text(report.SaveLayout), layout);
        Assert.Contains("<XRPanel Left=\"30\" Top=\"1150\" Width=\"300\" Height=\"75\">", layout);
        Assert.Contains("Padding=\"2,2,0,0\"", layout);
        // The first page gives the roman "i"; the second gives the panel's child with its format
        // and start number kept through the reload.
        Assert.Equal("i Page 4", XlsTexts(loaded));
    }

    [Fact]
    public void LayoutEntriesMissingLoadAsDefaults() {
        XtraReport report = new XtraReport();
        // The XRPageInfo element has no attributes, so every property keeps its constructor
        // default.
        report.LoadLayout(new MemoryStream(Encoding.UTF8.GetBytes("<XtraReport><XRPageInfo /></XtraReport>")));
        Assert.Equal("1/1", XlsTexts(report));
    }
}
