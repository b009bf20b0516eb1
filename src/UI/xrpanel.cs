/*
 * XRPanel is a container report control. It accepts child controls and hides the text-related
 * properties it inherits (Font, ForeColor, Text, TextAlignment, WordWrap) from designers and
 * serialization, while CanGrow stays visible. A new panel starts at 300 by 75 hundredths of an
 * inch, converted to the control's own Dpi. The view data it builds carries the children's data.
 * HTML export uses that data to place the children's HTML controls inside the panel's content
 * cell. In design mode, an empty panel draws a localized hint message.
 */
using System.Text;
using DevExpress.XtraReports.Localization;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.Serialization;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Export.Web;
using System.Web.UI;
using System;

namespace DevExpress.XtraReports.UI {
    [System.ComponentModel.Designer("DevExpress.XtraReports.Design._XRPanelDesigner,DevExpress.XtraReports.v6.3.Design")]
    [System.Drawing.ToolboxBitmap(typeof(ResFinder), "Bitmaps256.XRPanel.bmp")]
    [XRDesigner("DevExpress.XtraReports.Design.XRPanelDesigner,DevExpress.XtraReports.v6.3")]
    public class XRPanel : XRControl {
        /// <summary>
        /// Default size, in hundredths of an inch, that the constructor converts to the control's
        /// Dpi.
        /// </summary>
        static int defaultHeight = 75;
        static int defaultWidth = 300;

        [System.ComponentModel.Description("Overrides the XRControl.CanHaveChildren property.")]
        public override bool CanHaveChildren {
            get { return true; }
        }

        /// <summary>
        /// The new modifier, together with these attributes, keeps Font out of the property grid,
        /// code completion and designer code serialization. The getter and setter still forward to
        /// the base property.
        /// </summary>
        [
        System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
        System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden),
        System.ComponentModel.Browsable(false)
        ]
        public new System.Drawing.Font Font {
            get { return base.Font; }
            set { base.Font = value; }
        }

        [
        System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
        System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden),
        System.ComponentModel.Browsable(false)
        ]
        public new System.Drawing.Color ForeColor {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
        System.ComponentModel.Bindable(false),
        System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)
        ]
        public override string Text {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
        System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)
        ]
        public override DevExpress.XtraPrinting.TextAlignment TextAlignment {
            get { return base.TextAlignment; }
            set { base.TextAlignment = value; }
        }

        [
        System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
        System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)
        ]
        public override bool WordWrap {
            get { return base.WordWrap; }
            set { base.WordWrap = value; }
        }

        /// <summary>
        /// CanGrow is explicitly marked browsable so it stays in the property grid, unlike the
        /// hidden text properties.
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.Description("Overrides the XRControl.CanGrow property.")
        ]
        public override bool CanGrow {
            get { return base.CanGrow; }
            set { base.CanGrow = value; }
        }

        /// <summary>
        /// 300 hundredths of an inch is 3 inches and 75 is 0.75 inch. At a Dpi of 254 units per
        /// inch, for example, that is a width of 762 and a height of 190.5 before conversion.
        /// </summary>
        public XRPanel() {
            Width = GraphicsUnitConverter.Convert(defaultWidth, GraphicsDpi.HundredthsOfAnInch, Dpi);
            Height = GraphicsUnitConverter.Convert(defaultHeight, GraphicsDpi.HundredthsOfAnInch, Dpi);
        }

        /// <summary>
        /// The as cast yields null if the base control is not an HtmlPSControl. In that case
        /// children are not added and null is returned.
        /// </summary>
        protected override System.Web.UI.Control GetHtmlControl(IScriptContainer scriptContainer, System.Drawing.Rectangle bounds, System.Drawing.Rectangle clipBounds, ControlViewData data) {
            HtmlPSControl ctrl = base.GetHtmlControl(scriptContainer, bounds, clipBounds, data) as HtmlPSControl;
            if (ctrl != null)
                AddChildrenHtmlControl(scriptContainer, data.ChildrenData, ctrl.ContentCell);
            return ctrl;
        }
        /// <summary>
        /// Unlike leaf controls, the panel keeps its children's view data, which GetHtmlControl
        /// later reads through data.ChildrenData.
        /// </summary>
        protected override ControlViewData CreateViewData(ControlViewData[] childrenData) {
            return new XtraReports.Native.PanelViewData(this, childrenData);
        }
        /// <summary>
        /// Only in design mode with no child controls does the panel draw the localized hint,
        /// centered in black with the default font and offset from the client bounds. Otherwise
        /// this method draws nothing.
        /// </summary>
        protected override void DrawContent(DevExpress.XtraPrinting.IGraphics gr, System.Drawing.RectangleF clientBounds, ControlViewData data) {
            if (DesignMode && Controls.Count == 0) {
                System.Drawing.RectangleF destRect = ApplyOffset(clientBounds, gr.PageUnit);
                gr.DrawString(ReportLocalizer.GetString(ReportStringId.PanelDesignMsg),
                     BrickStyle.DefaultFont, GetBrush(System.Drawing.Color.Black), destRect, RootReport.GetStringFormat(DevExpress.XtraPrinting.TextAlignment.MiddleCenter, true));
            }
        }
    }
}
