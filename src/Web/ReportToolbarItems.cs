/*
 * Defines three toolbar item types derived from ReportToolbarItem. Each stores its values through
 * GetProperty and SetProperty with a string key and a default, so a property reads back its
 * default until it is set. The label and separator override ItemKind only to hide it from the
 * property grid and from serialization. The text box keeps ItemKind visible with a custom editor
 * and accepts it in a constructor.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using DevExpress.XtraReports.Localization;
using System.Drawing.Design;

namespace DevExpress.XtraReports.Web {
	public class ReportToolbarLabel : ReportToolbarItem {
		#region Properties
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		]
		public override ReportToolbarItemKind ItemKind {
			// Both accessors forward unchanged; the override exists only to carry the attributes
			// above.
			get { return base.ItemKind; }
			set { base.ItemKind = value; }
		}
		[ 
		Localizable(true),
		SRCategory(ReportStringId.CatBehavior),
		DefaultValue("")
		]
		public string Text {
			// Reads back an empty string until set, matching the DefaultValue attribute.
			get { return (string)GetProperty("Text", string.Empty); }
			set { SetProperty("Text", value, string.Empty); }
		}
		#endregion
		#region ctor
		public ReportToolbarLabel()
			: base() { }
		public ReportToolbarLabel(string text)
			: this() {
			Text = text;
		}
		#endregion
	}
	public class ReportToolbarSeparator : ReportToolbarItem {
		[
		DefaultValue(3),
		SRCategory(ReportStringId.CatBehavior)
		]
		public int Width {
			get { return (int)GetProperty("Width", 3); }
			// Negative widths are clamped to zero: setting -5 stores 0, setting 7 stores 7. The
			// default of 3 matches the DefaultValue attribute.
			set { this.SetProperty("Width", Math.Max(0, value), 3); }
		}
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override ReportToolbarItemKind ItemKind {
			get { return base.ItemKind; }
			set { base.ItemKind = value; }
		}
	}
	public class ReportToolbarTextBox : ReportToolbarItem {
		#region ctor
		public ReportToolbarTextBox() : base() { }
		/// <summary>
		/// The kind goes to the base constructor first, then Text and IsReadOnly are set through
		/// their property setters.
		/// </summary>
		public ReportToolbarTextBox(ReportToolbarItemKind itemKind, string text, bool isReadOnly)
			: base(itemKind) {
			Text = text;
			IsReadOnly = isReadOnly;
		}
		#endregion
		#region Properties
		[ 
		Localizable(true),
		SRCategory(ReportStringId.CatBehavior),
		DefaultValue("")
		]
		public string Text {
			get { return (string)GetProperty("Text", string.Empty); }
			set { SetProperty("Text", value, string.Empty); }
		}
		[ 
		SRCategory(ReportStringId.CatBehavior),
		DefaultValue(false)
		]
		public bool IsReadOnly {
			get { return (bool)GetProperty("IsReadOnly", false); }
			set { SetProperty("IsReadOnly", value, false); }
		}
		[
		Editor("DevExpress.XtraReports.Web.Design.TextBoxItemKindEditor,DevExpress.XtraReports.v6.3.Design", typeof(UITypeEditor))
		]
		public override ReportToolbarItemKind ItemKind {
			get { return base.ItemKind; }
			set { base.ItemKind = value; }
		}
		#endregion
	}
}
