/*
 * A typed list of ReportToolbarItem objects built on StateObjectCollection. The indexer casts the
 * base element. Add goes through base.Add. Contains, IndexOf and Insert work directly on the
 * inherited objects list instead of going through base.Add. Remove looks up the position and then
 * calls RemoveAt. The factory override supplies a plain ReportToolbarItem as the element type the
 * base creates.
 */
using System;
using System.Web.UI;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace DevExpress.XtraReports.Web {
	[Editor("DevExpress.XtraReports.Web.Design.ReportToolbarItemCollectionEditor,DevExpress.XtraReports.v6.3.Design", typeof(UITypeEditor))]
	public sealed class ReportToolbarItemCollection : StateObjectCollection {
		#region Properties        
		[Description("Provides indexed access to individual items in the collection.")]
		public new ReportToolbarItem this[int index] {
			get { return (ReportToolbarItem)base[index]; }
		}
		#endregion
		#region ctor
		public ReportToolbarItemCollection()
			: base() { }
		#endregion
		#region methods
		public int Add(ReportToolbarItem toolbarItem) {
			return base.Add(toolbarItem);
		}
		/// <summary>
		/// A null array throws before anything is added. Otherwise each element, including a null
		/// one, is passed to Add in array order.
		/// </summary>
		public void AddRange(ReportToolbarItem[] toolbarItems) {
			if(toolbarItems == null)
				throw new ArgumentNullException("toolbarItems");
			foreach(ReportToolbarItem item in toolbarItems)
				this.Add(item);
		}
		public bool Contains(ReportToolbarItem toolbarItem) {
			return this.objects.Contains(toolbarItem);
		}
		public int IndexOf(ReportToolbarItem toolbarItem) {
			return this.objects.IndexOf(toolbarItem);
		}
		public void Insert(int index, ReportToolbarItem toolbarItem) {
			this.objects.Insert(index, toolbarItem);
		}
		/// <summary>
		/// An absent item gives an index of -1, so nothing happens. Only the first matching
		/// occurrence is removed.
		/// </summary>
		public void Remove(ReportToolbarItem toolbarItem) {
			int index = this.objects.IndexOf(toolbarItem);
			if(index >= 0)
				RemoveAt(index);
		}
		#endregion
		#region overrided
		/// <summary>
		/// Always returns the base ReportToolbarItem type, never a label, separator or text box.
		/// </summary>
		protected override IStateManager CreateInstance() {
			return new ReportToolbarItem();
		}
		#endregion
	}
}
