/*
 * Base of the report control tree. Each control owns an XRControlCollection that sets a child's
 * Parent and refuses children unless CanHaveChildren, and RootReport follows Parent links up to
 * the XtraReport. Output takes two passes: GetViewData snapshots the tree into ControlViewData,
 * and the exporters walk that snapshot through Draw, GetHtmlControl or AddCellValues, calling
 * virtual hooks that subclasses override. SaveLayout and LoadLayout write and rebuild the tree as
 * nested XML elements through XRSerializer.
 */
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Export;
using DevExpress.XtraPrinting.Export.Web;
using DevExpress.XtraReports.Serialization;

namespace DevExpress.XtraReports.UI {
    // Bounds are in hundredths of an inch, relative to the parent.
    public class XRControl : System.ComponentModel.Component {
        protected static PaddingInfo textPadding = new PaddingInfo(2, 2, 0, 0, GraphicsDpi.HundredthsOfAnInch);
        protected BrickStyle fStyle = new BrickStyle();

        public XRControl() {
            Controls = new XRControlCollection(this);
        }

        public virtual string Text { get; set; } = "";
        public Font Font {
            get { return fStyle.Font; }
            set { fStyle.Font = value; }
        }
        public Color ForeColor {
            get { return fStyle.ForeColor; }
            set { fStyle.ForeColor = value; }
        }
        public PaddingInfo Padding {
            get { return fStyle.Padding; }
            set { fStyle.Padding = value; }
        }
        public virtual TextAlignment TextAlignment { get; set; }
        public virtual bool WordWrap { get; set; } = true;
        public virtual bool CanGrow { get; set; } = true;
        public virtual bool CanHaveChildren {
            get { return false; }
        }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; } = 100;
        public int Height { get; set; } = 25;
        /// <summary>
        /// Fixed at 100, so Left, Top, Width, Height and view-data Bounds are all in hundredths of
        /// an inch.
        /// </summary>
        public float Dpi {
            get { return GraphicsDpi.HundredthsOfAnInch; }
        }
        public XRControlCollection Controls { get; private set; }
        public XRControl Parent { get; internal set; }
        public XtraReport RootReport {
            // Recurses to the top: a page info in a panel in a report asks the panel, which asks
            // the report, which returns itself. A tree whose top is not an XtraReport gives null.
            get { return Parent != null ? Parent.RootReport : this as XtraReport; }
        }

        protected virtual void SerializeProperties(XRSerializer serializer) {
            serializer.SerializeInteger("Left", Left);
            serializer.SerializeInteger("Top", Top);
            serializer.SerializeInteger("Width", Width);
            serializer.SerializeInteger("Height", Height);
            // Bounds are always written; Padding only when some side is non-zero, as
            // "Left,Right,Top,Bottom" without its Dpi, so PaddingInfo(1, 2, 3, 4, 100) becomes
            // "1,2,3,4".
            if (ShouldSerializePadding())
                serializer.SerializeString("Padding", string.Join(",", Padding.Left, Padding.Right, Padding.Top, Padding.Bottom));
        }
        protected virtual void DeserializeProperties(XRSerializer serializer) {
            Left = serializer.DeserializeInteger("Left", Left);
            Top = serializer.DeserializeInteger("Top", Top);
            Width = serializer.DeserializeInteger("Width", Width);
            Height = serializer.DeserializeInteger("Height", Height);
            // A missing attribute keeps the current value, the constructor default on a fresh
            // control; a missing Padding gives "", which splits into one part and leaves the
            // padding as it is. Four parts are read back with this control's Dpi of 100 whatever
            // Dpi was saved.
            string[] p = serializer.DeserializeString("Padding", "").Split(',');
            if (p.Length == 4)
                Padding = new PaddingInfo(int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2]), int.Parse(p[3]), Dpi);
        }
        protected virtual bool ShouldSerializePadding() {
            return Padding.Left != 0 || Padding.Right != 0 || Padding.Top != 0 || Padding.Bottom != 0;
        }
        // A layout element named by the control's type, its children nested.
        internal System.Xml.XmlElement SaveLayout(System.Xml.XmlDocument document) {
            // Only the short type name is written; LoadLayout resolves it within XRControl's own
            // assembly and namespace.
            System.Xml.XmlElement element = document.CreateElement(GetType().Name);
            SerializeProperties(new XRSerializer(element));
            foreach (XRControl control in Controls)
                element.AppendChild(control.SaveLayout(document));
            return element;
        }
        internal void LoadLayout(System.Xml.XmlElement element) {
            // The element's own name is not checked, so a root element of any name loads into this
            // control; Clear then makes the loaded children replace the existing ones.
            DeserializeProperties(new XRSerializer(element));
            Controls.Clear();
            foreach (System.Xml.XmlElement childElement in element.SelectNodes("*")) {
                // An unknown name throws TypeLoadException, and the type needs a public
                // parameterless constructor for Activator.CreateInstance.
                XRControl control = (XRControl)System.Activator.CreateInstance(typeof(XRControl).Assembly.GetType(typeof(XRControl).Namespace + "." + childElement.Name, true));
                // The child joins the tree before it loads, so its Parent and RootReport are set
                // while its properties and children are read; a parent that cannot hold children
                // throws here.
                Controls.Add(control);
                control.LoadLayout(childElement);
            }
        }

        protected virtual ControlViewData CreateViewData(ControlViewData[] childrenData) {
            return new ControlViewData(this, childrenData);
        }
        /// <summary>
        /// Children are built first, so CreateViewData receives finished child data; each call
        /// snapshots the current property values anew.
        /// </summary>
        internal ControlViewData GetViewData() {
            ControlViewData[] childrenData = new ControlViewData[Controls.Count];
            for (int i = 0; i < childrenData.Length; i++)
                childrenData[i] = Controls[i].GetViewData();
            return CreateViewData(childrenData);
        }

        protected virtual void DrawContent(IGraphics gr, RectangleF clientBounds, ControlViewData data) {
        }
        protected virtual RectangleF GetClipRect(RectangleF bounds, ControlViewData data) {
            return bounds;
        }
        protected RectangleF ClientRectangleOf(RectangleF bounds, ControlViewData data) {
            return bounds;
        }
        /// <summary>
        /// Bounds are relative to the parent, so they are converted to the page unit and offset by
        /// the parent's client location: in pixels a panel at 100,100 hundredths lands at 96,96,
        /// and its children are placed from there.
        /// </summary>
        internal void Draw(IGraphics gr, PointF origin, ControlViewData data) {
            RectangleF bounds = GraphicsUnitConverter.Convert(data.Bounds, Dpi, GraphicsDpi.UnitToDpi(gr.PageUnit));
            bounds.Offset(origin);
            // The clip is narrowed to this control for its content and children, then restored so
            // siblings drawn later are not clipped by it.
            RectangleF oldClip = gr.ClipBounds;
            gr.ClipBounds = RectangleF.Intersect(oldClip, GetClipRect(bounds, data));
            bounds = ClientRectangleOf(bounds, data);
            DrawContent(gr, bounds, data);
            foreach (ControlViewData childData in data.ChildrenData)
                childData.Control.Draw(gr, bounds.Location, childData);
            gr.ClipBounds = oldClip;
        }

        protected virtual System.Web.UI.Control GetHtmlControl(IScriptContainer scriptContainer, Rectangle bounds, Rectangle clipBounds, ControlViewData data) {
            HtmlPSControl ctrl = new HtmlPSControl();
            ctrl.Style.Value = string.Format("position:absolute;left:{0}px;top:{1}px;width:{2}px;height:{3}px;font:{4}pt '{5}'", bounds.X, bounds.Y, bounds.Width, bounds.Height, data.Font.SizeInPoints, data.Font.Name);
            ctrl.ForeColor = data.ForeColor;
            return ctrl;
        }
        /// <summary>
        /// Covers one level only: each child's bounds become rounded pixels, 300 by 75 hundredths
        /// giving 288 by 72; grandchildren appear only if a child's own GetHtmlControl adds them.
        /// </summary>
        protected void AddChildrenHtmlControl(IScriptContainer scriptContainer, ControlViewData[] childrenData, System.Web.UI.Control container) {
            foreach (ControlViewData childData in childrenData) {
                Rectangle bounds = Rectangle.Round(GraphicsUnitConverter.Convert(childData.Bounds, Dpi, GraphicsDpi.Pixel));
                container.Controls.Add(childData.Control.GetHtmlControl(scriptContainer, bounds, bounds, childData));
            }
        }

        /// <summary>
        /// The default cell holds the Text property, not data.Text, so per-page text set in view
        /// data reaches the export only through an override.
        /// </summary>
        protected virtual BrickViewData[] GetXlsData(ControlViewData data, Rectangle bounds, XtraPrinting.Export.XLS.XlsExportOptions xlsExportOptions) {
            return GetCellData();
        }
        protected virtual BrickViewData[] GetRtfData(ControlViewData data, Rectangle bounds, XtraPrinting.Export.Rtf.RtfExportHelper rtfExportHelper) {
            return GetCellData();
        }
        BrickViewData[] GetCellData() {
            BrickViewData cell = new BrickViewData();
            cell[BrickViewDataKind.TableCellValue] = Text;
            return new BrickViewData[] { cell };
        }
        /// <summary>
        /// Pre-order: a control's own cells precede its children's, so a panel's cells come before
        /// those of the controls in it. The options and helper are passed as null, and a null cell
        /// value becomes "" through Convert.ToString.
        /// </summary>
        internal void AddCellValues(System.Collections.Generic.List<string> values, ControlViewData data, bool rtf) {
            foreach (BrickViewData cell in rtf ? GetRtfData(data, data.Bounds, null) : GetXlsData(data, data.Bounds, null))
                values.Add(System.Convert.ToString(cell[BrickViewDataKind.TableCellValue]));
            foreach (ControlViewData childData in data.ChildrenData)
                childData.Control.AddCellValues(values, childData, rtf);
        }

        /// <summary>
        /// Converts the padding from its own Dpi to the unit's and moves each side inward:
        /// PaddingInfo(50, 0, 10, 0, 100) in pixels moves the left edge in by 48 and the top down
        /// by 9.6.
        /// </summary>
        protected RectangleF ApplyPadding(RectangleF rect, GraphicsUnit unit, PaddingInfo padding) {
            RectangleF p = GraphicsUnitConverter.Convert(padding, GraphicsDpi.UnitToDpi(unit));
            return RectangleF.FromLTRB(rect.Left + p.Left, rect.Top + p.Top, rect.Right - p.Right, rect.Bottom - p.Bottom);
        }
        protected RectangleF ApplyOffset(RectangleF rect, GraphicsUnit unit) {
            return ApplyPadding(rect, unit, new PaddingInfo(2, 2, 2, 2, Dpi));
        }
        protected Brush GetBrush(Color color) {
            return new SolidBrush(color);
        }
    }

    public class XRControlCollection : System.Collections.ObjectModel.Collection<XRControl> {
        XRControl owner;

        public XRControlCollection(XRControl owner) {
            this.owner = owner;
        }
        /// <summary>
        /// Runs for Add and Insert; the check comes first, so a refused item is neither stored nor
        /// given a Parent.
        /// </summary>
        protected override void InsertItem(int index, XRControl item) {
            if (!owner.CanHaveChildren)
                throw new System.InvalidOperationException(owner.GetType().Name + " holds no controls.");
            base.InsertItem(index, item);
            item.Parent = owner;
        }
    }

    // What one control shows on one page.
    public class ControlViewData {
        public readonly XRControl Control;
        public readonly ControlViewData[] ChildrenData;
        /// <summary>
        /// Left writable because XtraReport.BuildPages shifts Y up onto the page a top-level
        /// control falls on.
        /// </summary>
        public Rectangle Bounds;
        public string Text;
        public readonly Font Font;
        public readonly Color ForeColor;
        public readonly PaddingInfo Padding;
        public readonly StringFormat StringFormat;

        public ControlViewData(XRControl control, ControlViewData[] childrenData) {
            Control = control;
            ChildrenData = childrenData;
            Bounds = new Rectangle(control.Left, control.Top, control.Width, control.Height);
            Text = control.Text;
            Font = control.Font;
            ForeColor = control.ForeColor;
            Padding = control.Padding;
            // Needs the control to sit under an XtraReport; otherwise RootReport is null and this
            // throws NullReferenceException.
            StringFormat = control.RootReport.GetStringFormat(control.TextAlignment, control.WordWrap);
        }
    }
}
