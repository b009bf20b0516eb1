
/*
 * XRPageInfo is a report control that shows page-related text: the current date and time, the page
 * number, the number together with a page total, the user name, or the page number as Roman
 * numerals. The PageInfo, Format and StartPageNumber settings pick the kind of text and its
 * format. They are saved and loaded together through the serializer overrides. GetText turns a
 * page index and page count into the final string. Drawing, HTML, XLS and RTF output all read the
 * finished text from the control's view data, not from the Text property.
 */
namespace DevExpress.XtraReports.UI {
    [
    System.ComponentModel.DefaultProperty("PageInfo"),
    System.ComponentModel.Designer("DevExpress.XtraReports.Design._XRPageInfoDesigner,DevExpress.XtraReports.v6.3.Design"),
    System.Drawing.ToolboxBitmap(typeof(ResFinder), "Bitmaps256.XRPageInfo.bmp"),
    XRDesigner("DevExpress.XtraReports.Design.XRPageInfoDesigner,DevExpress.XtraReports.v6.3")
    ]
    public class XRPageInfo : XRControl {
        [
        System.ComponentModel.DefaultValue(1),
        System.ComponentModel.Description("Gets or sets the value used as the number to start numbering the pages from within the XRPageInfo control."),
        SRCategory(Localization.ReportStringId.CatBehavior)
        ]
        public int StartPageNumber {
            get { return startPageNumber; }
            // Zero is accepted, and it makes the first page number 0. Only negative values throw.
            set {
                if (value < 0)
                    throw new System.ArgumentOutOfRangeException("StartPageNumber");
                startPageNumber = value;
            }
        }

        /// <summary>
        /// These attributes hide Text from the property grid, from code completion and from data
        /// binding, because the text shown is computed. Get and set just forward to the base class.
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
        System.ComponentModel.Bindable(false),
        ]
        public override string Text {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [
        System.ComponentModel.DefaultValue(DevExpress.XtraPrinting.PageInfo.NumberOfTotal),
        System.ComponentModel.Description("Gets or sets the value of the PageInfo type."),
        SRCategory(Localization.ReportStringId.CatBehavior)
        ]
        public DevExpress.XtraPrinting.PageInfo PageInfo {
            get { return pageInfo; }
            set { pageInfo = value; }
        }

        [
        System.ComponentModel.Editor("DevExpress.XtraReports.Design.FormatStringEditor,DevExpress.XtraReports.v6.3", typeof(System.Drawing.Design.UITypeEditor)),
        System.ComponentModel.Description("Gets or sets the format for the auxiliary information (date, page number etc.) placed on a report page."),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Localizable(true),
        SRCategory(Localization.ReportStringId.CatBehavior)
        ]
        public string Format {
            get { return format; }
            set { format = value; }
        }

        /// <summary>
        /// An empty Format falls back to a default pattern for each kind. "{0:D}" is the long date
        /// pattern, and "{0}/{1}" gives output such as "3/10". A non-empty Format replaces all
        /// three defaults, so one pattern serves whichever PageInfo kind is chosen.
        /// </summary>
        string DateFormat { get { return format.Length > 0 ? format : "{0:D}"; } }
        string PageNumFormat { get { return format.Length > 0 ? format : "{0}"; } }
        string LongPageNumFormat { get { return format.Length > 0 ? format : "{0}/{1}"; } }

        /// <summary>
        /// This is true when any of the low four bits of the pageInfo enum value are set.
        /// </summary>
        bool IsPageNumberInfo {
            get { return ((byte)pageInfo & 0xF) > 0; }
        }

        int startPageNumber = 1;
        string format = "";
        DevExpress.XtraPrinting.PageInfo pageInfo = DevExpress.XtraPrinting.PageInfo.NumberOfTotal;

        /// <summary>
        /// The style is given textPadding so the text does not touch the control's edges.
        /// </summary>
        public XRPageInfo() {
            fStyle.Padding = textPadding;
        }

        protected override void SerializeProperties(XtraReports.Serialization.XRSerializer serializer) {
            base.SerializeProperties(serializer);
            serializer.SerializeEnum("PageInfo", pageInfo);
            serializer.SerializeString("Format", format);
            serializer.SerializeInteger("StartPageNumber", startPageNumber);
        }

        /// <summary>
        /// These fallbacks match the field initializers and DefaultValue attributes, so a missing
        /// entry gives the same state as a new control.
        /// </summary>
        protected override void DeserializeProperties(XtraReports.Serialization.XRSerializer serializer) {
            base.DeserializeProperties(serializer);
            pageInfo = (DevExpress.XtraPrinting.PageInfo)serializer.DeserializeEnum("PageInfo", typeof(DevExpress.XtraPrinting.PageInfo), DevExpress.XtraPrinting.PageInfo.NumberOfTotal);
            format = serializer.DeserializeString("Format", "");
            startPageNumber = serializer.DeserializeInteger("StartPageNumber", 1);
        }

        /// <summary>
        /// Padding is always written, whatever its value, so the padding set in the constructor
        /// survives a save and reload.
        /// </summary>
        protected override bool ShouldSerializePadding() {
            return true;
        }
        /// <summary>
        /// The children's data is ignored. The drawing and export overrides below read their text
        /// from data.Text on the view data built here.
        /// </summary>
        protected override ControlViewData CreateViewData(ControlViewData[] childrenData) {
            return new XtraReports.Native.PageInfoViewData(this);
        }
        /// <summary>
        /// Suppose startPageNumber is 5, pageIndex is 0 and pageCount is 10. Then pageNum is 5 and
        /// the count becomes 10 + 4 = 14, which gives "5/14". With startPageNumber 0 or 1, Max(0,
        /// ...) adds nothing, so the count is unchanged.
        /// </summary>
        internal string GetText(int pageIndex, int pageCount) {
            try {
                int pageNum = pageIndex + startPageNumber;
                pageCount += System.Math.Max(0, startPageNumber - 1);

                // UserName and the two Roman cases ignore Format. The lowercase Roman case
                // lowercases the result of the uppercase conversion.
                switch (pageInfo) {
                    case DevExpress.XtraPrinting.PageInfo.DateTime:
                        return string.Format(DateFormat, System.DateTime.Now);
                    case DevExpress.XtraPrinting.PageInfo.Number:
                        return string.Format(PageNumFormat, pageNum);
                    case DevExpress.XtraPrinting.PageInfo.NumberOfTotal:
                        return string.Format(LongPageNumFormat, pageNum, pageCount);
                    case DevExpress.XtraPrinting.PageInfo.UserName:
                        return System.Windows.Forms.SystemInformation.UserName;
                    case DevExpress.XtraPrinting.PageInfo.RomHiNumber:
                        return DevExpress.XtraPrinting.Native.PSConvert.ToRomanString(pageNum);
                    case DevExpress.XtraPrinting.PageInfo.RomLowNumber:
                        return DevExpress.XtraPrinting.Native.PSConvert.ToRomanString(pageNum).ToLower();
                }
            } catch { }
            return "";
        }
        /// <summary>
        /// Padding is removed from the client area first. If nothing is left, no text is drawn.
        /// </summary>
        protected override void DrawContent(DevExpress.XtraPrinting.IGraphics gr, System.Drawing.RectangleF clientBounds, ControlViewData data) {
            System.Drawing.RectangleF destRect = ApplyPadding(clientBounds, gr.PageUnit, data.Padding);
            if (DevExpress.XtraPrinting.Native.RectHelper.IsRectAreaEmpty(destRect))
                return;
            System.Drawing.Brush foreBrush = GetBrush(data.ForeColor);
            gr.DrawString(data.Text, data.Font, foreBrush, destRect, data.StringFormat);
        }
        /// <summary>
        /// Clipping uses the client rectangle rather than the full bounds.
        /// </summary>
        protected override System.Drawing.RectangleF GetClipRect(System.Drawing.RectangleF bounds, ControlViewData data) {
            return ClientRectangleOf(bounds, data);
        }
        /// <summary>
        /// The base control is cast directly to HtmlPSControl. Its content cell then receives the
        /// text and padding from the view data.
        /// </summary>
        protected override System.Web.UI.Control GetHtmlControl(DevExpress.XtraPrinting.Export.Web.IScriptContainer scriptContainer, System.Drawing.Rectangle bounds, System.Drawing.Rectangle clipBounds, ControlViewData data) {
            DevExpress.XtraPrinting.Export.Web.HtmlPSControl ctrl = (DevExpress.XtraPrinting.Export.Web.HtmlPSControl)base.GetHtmlControl(scriptContainer, bounds, clipBounds, data);
            DevExpress.XtraPrinting.Export.Web.HtmlHelper.SetCellContent(ctrl.ContentCell, data.Text, data.StringFormat);
            DevExpress.XtraPrinting.Export.Web.HtmlHelper.ApplyPadding(ctrl.ContentCell, data.Padding);
            return ctrl;
        }
        /// <summary>
        /// Only the first entry gets the text as its table cell value. A null or empty array is
        /// returned unchanged.
        /// </summary>
        protected override DevExpress.XtraPrinting.Export.BrickViewData[] GetXlsData(ControlViewData data, System.Drawing.Rectangle bounds, DevExpress.XtraPrinting.Export.XLS.XlsExportOptions xlsExportOptions) {
            DevExpress.XtraPrinting.Export.BrickViewData[] xlsData = base.GetXlsData(data, bounds, xlsExportOptions);
            if (xlsData != null && xlsData.Length > 0)
                xlsData[0][DevExpress.XtraPrinting.Export.BrickViewDataKind.TableCellValue] = data.Text;
            return xlsData;
        }
        protected override DevExpress.XtraPrinting.Export.BrickViewData[] GetRtfData(ControlViewData data, System.Drawing.Rectangle bounds, DevExpress.XtraPrinting.Export.Rtf.RtfExportHelper rtfExportHelper) {
            DevExpress.XtraPrinting.Export.BrickViewData[] rtfData = base.GetRtfData(data, bounds, rtfExportHelper);
            if (rtfData != null && rtfData.Length > 0)
                rtfData[0][DevExpress.XtraPrinting.Export.BrickViewDataKind.TableCellValue] = data.Text;
            return rtfData;
        }
    }
}
