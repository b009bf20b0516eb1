/*
 * A positional collection of view-state items: its state is an object array with one entry per
 * item, and loading restores entry i into item i, creating items through CreateInstance when the
 * collection is shorter. Once tracking, it makes every item it holds or later adds track too.
 */
using System.Collections;
using System.Web.UI;

namespace DevExpress.XtraReports.Web {
	// Its view state is one state per item.
	public abstract class StateObjectCollection : IStateManager {
		#region fields
		protected ArrayList objects = new ArrayList();
		bool isTrackingViewState;
		#endregion
		#region Properties
		public int Count {
			get { return objects.Count; }
		}
		public IStateManager this[int index] {
			get { return (IStateManager)objects[index]; }
		}
		#endregion
		#region methods
		public int Add(IStateManager item) {
			if(isTrackingViewState)
				item.TrackViewState();
			return objects.Add(item);
		}
		/// <summary>
		/// Later items shift down one, and states match items by position only.
		/// </summary>
		public void RemoveAt(int index) {
			objects.RemoveAt(index);
		}
		protected abstract IStateManager CreateInstance();
		#endregion
		#region IStateManager
		bool IStateManager.IsTrackingViewState {
			get { return isTrackingViewState; }
		}
		void IStateManager.TrackViewState() {
			isTrackingViewState = true;
			foreach(IStateManager item in objects)
				item.TrackViewState();
		}
		object IStateManager.SaveViewState() {
			object[] states = new object[objects.Count];
			for(int i = 0; i < states.Length; i++)
				states[i] = this[i].SaveViewState();
			return states;
		}
		void IStateManager.LoadViewState(object state) {
			object[] states = state as object[];
			// A state that is not an object array, null included, loads nothing and leaves the
			// items as they are.
			if(states == null)
				return;
			for(int i = 0; i < states.Length; i++) {
				// Three states into an empty collection create three items; into five items they
				// load the first three and leave the last two untouched. New items go through Add,
				// so they track before loading when the collection does.
				if(i >= objects.Count)
					Add(CreateInstance());
				this[i].LoadViewState(states[i]);
			}
		}
		#endregion
	}
}
