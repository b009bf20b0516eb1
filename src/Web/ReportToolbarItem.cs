/*
 * Keeps a toolbar item's properties in a private StateBag, so its view state is the bag's: setting
 * a property to its default removes the key, and a missing key reads as the default.
 * StateObjectCollection saves and loads such items by position.
 */
using System.Web.UI;

namespace DevExpress.XtraReports.Web {
	public enum ReportToolbarItemKind { Custom, PageNumber, PagesCount }

	// Its properties live in a StateBag that holds only values other than their defaults.
	public class ReportToolbarItem : IStateManager {
		#region fields
		StateBag viewState = new StateBag();
		#endregion
		#region Properties
		public virtual ReportToolbarItemKind ItemKind {
			get { return (ReportToolbarItemKind)GetProperty("ItemKind", ReportToolbarItemKind.Custom); }
			// ItemKind = Custom removes the key, so it is never saved, and a loaded state without
			// it reads back as Custom.
			set { SetProperty("ItemKind", value, ReportToolbarItemKind.Custom); }
		}
		#endregion
		#region ctor
		public ReportToolbarItem() { }
		public ReportToolbarItem(ReportToolbarItemKind itemKind) {
			ItemKind = itemKind;
		}
		#endregion
		#region methods
		protected object GetProperty(string name, object defaultValue) {
			return viewState[name] ?? defaultValue;
		}
		protected void SetProperty(string name, object value, object defaultValue) {
			// Equals compares boxed values by type and value, so a different enum type with the
			// same number is still stored.
			if(Equals(value, defaultValue))
				viewState.Remove(name);
			else
				viewState[name] = value;
		}
		#endregion
		#region IStateManager
		bool IStateManager.IsTrackingViewState {
			get { return ((IStateManager)viewState).IsTrackingViewState; }
		}
		void IStateManager.TrackViewState() {
			((IStateManager)viewState).TrackViewState();
			// Values set before tracking began are saved as well.
			viewState.SetDirty(true);
		}
		/// <summary>
		/// StateBag saves only dirty entries; changes made while tracking are dirty too, so every
		/// entry present at save time is included.
		/// </summary>
		object IStateManager.SaveViewState() {
			return ((IStateManager)viewState).SaveViewState();
		}
		/// <summary>
		/// Loaded entries merge into the bag; keys absent from the state keep their current values.
		/// </summary>
		void IStateManager.LoadViewState(object state) {
			((IStateManager)viewState).LoadViewState(state);
		}
		#endregion
	}
}
