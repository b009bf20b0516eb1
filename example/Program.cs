/*
 * Saves one toolbar collection's view state and loads it into a fresh collection and into one
 * already holding items of the same types, then prints each loaded item's properties through
 * TypeDescriptor. Given an output folder as the first argument, it also builds a three-page
 * report, writes it as PNG, HTML, spreadsheet XML, RTF and a layout file, reloads that layout into
 * a second report and prints both reports' page texts, two per page, from their spreadsheet
 * exports.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web;

class Program {
    static void Main(string[] args) {
        // A toolbar's view state, loaded into a fresh collection and one of the same item types.
        ReportToolbarItemCollection toolbar = new ReportToolbarItemCollection(), sameTypes = new ReportToolbarItemCollection();
        ((IStateManager)toolbar).TrackViewState();
        toolbar.AddRange(new ReportToolbarItem[] { new ReportToolbarLabel("Page"), new ReportToolbarTextBox(ReportToolbarItemKind.PageNumber, "1", true), new ReportToolbarSeparator { Width = -4 } });
        sameTypes.AddRange(new ReportToolbarItem[] { new ReportToolbarLabel(), new ReportToolbarTextBox(), new ReportToolbarSeparator() });
        // StateObjectCollection.LoadViewState fills the fresh collection with one CreateInstance()
        // item per saved state, while sameTypes already holds three items, which are loaded in
        // place.
        foreach (ReportToolbarItemCollection items in new[] { new ReportToolbarItemCollection(), sameTypes }) {
            ((IStateManager)items).LoadViewState(((IStateManager)toolbar).SaveViewState());
            for (int i = 0; i < items.Count; i++) {
                Console.Write("toolbar: " + items[i].GetType().Name);
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(items[i]))
                    Console.Write(" " + property.Name + "=" + property.GetValue(items[i]));
                Console.WriteLine();
            }
        }
        if (args.Length == 0)
            return;

        // Three pages, two page infos each; the first inside a panel.
        XtraReport report = new XtraReport(), loaded = new XtraReport();
        report.Controls.Add(new XRPanel());
        PageInfo[] kinds = { PageInfo.NumberOfTotal, PageInfo.RomHiNumber, PageInfo.Number, PageInfo.UserName, PageInfo.DateTime, PageInfo.RomLowNumber };
        // Top = i / 2 * 1100 + i % 2 * 100 gives 0, 100, 1100, 1200, 2200 and 2300, so with the
        // report's Height of 1100 the six kinds fall two per page on pages 1 to 3; the first goes
        // into the panel, itself at Top 0.
        for (int i = 0; i < kinds.Length; i++)
            (i == 0 ? report.Controls[0] : report).Controls.Add(new XRPageInfo { PageInfo = kinds[i], Top = i / 2 * 1100 + i % 2 * 100, Width = 300 });
        Directory.CreateDirectory(args[0]);
        string[] names = { "report.png", "report.html", "report.xls", "report.rtf", "layout.xml" };
        Action<Stream>[] writers = { report.ExportToImage, report.ExportToHtml, report.ExportToXls, report.ExportToRtf, report.SaveLayout };
        for (int i = 0; i < names.Length; i++)
            using (Stream stream = File.Create(Path.Combine(args[0], names[i])))
                writers[i](stream);
        using (Stream stream = File.OpenRead(Path.Combine(args[0], "layout.xml")))
            loaded.LoadLayout(stream);
        foreach (XtraReport each in new[] { report, loaded }) {
            MemoryStream xls = new MemoryStream();
            each.ExportToXls(xls);
            // The pattern ends each Data opening tag and needs at least one character of text, so
            // empty cells give no match and the captured texts pair up two per page.
            MatchCollection texts = Regex.Matches(System.Text.Encoding.UTF8.GetString(xls.ToArray()), "g\">([^<]+)");
            for (int i = 0; i < texts.Count; i += 2)
                Console.WriteLine("{0} page {1}: {2} | {3}", each == report ? "saved" : "reloaded", i / 2 + 1, texts[i].Groups[1], texts[i + 1].Groups[1]);
        }
    }
}
