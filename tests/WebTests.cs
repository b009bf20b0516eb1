/*
 * xUnit tests for report toolbar items and their collection: adding, inserting and removing,
 * default and clamped property values, and view state saved from one collection and loaded into an
 * empty one and into a prefilled one. They also check designer metadata read through
 * TypeDescriptor. Each test builds its own objects, so no state is shared between tests.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web;
using Xunit;

public class WebTests {
	[Fact]
	public void CollectionAddsInsertsAndRemoves() {
		ReportToolbarItemCollection items = new ReportToolbarItemCollection();
		ReportToolbarItem first = new ReportToolbarItem(), label = new ReportToolbarLabel();
		items.AddRange(new[] { label });
		items.Insert(0, first);
		Assert.Equal(1, items.IndexOf(label));
		items.Remove(first);
		// A second Remove of an item no longer present is expected not to throw and leaves the
		// label alone at index 0.
		items.Remove(first);
		Assert.False(items.Contains(first));
		Assert.Same(label, items[0]);
		Assert.Throws<System.ArgumentNullException>(() => items.AddRange(null));
	}

	[Fact]
	public void ItemsKeepOnlyValuesOtherThanDefaults() {
		Assert.Equal(3, new ReportToolbarSeparator().Width);
		// A negative width of -5 is expected to read back as 0.
		Assert.Equal(0, new ReportToolbarSeparator { Width = -5 }.Width);
		Assert.Equal("", new ReportToolbarLabel().Text);
		ReportToolbarTextBox box = new ReportToolbarTextBox(ReportToolbarItemKind.PageNumber, "", false);
		Assert.Equal(ReportToolbarItemKind.PageNumber, box.ItemKind);
		// ItemKind changes here, before TrackViewState is called, so the test expects
		// SaveViewState to return null.
		box.ItemKind = ReportToolbarItemKind.Custom;
		((IStateManager)box).TrackViewState();
		Assert.Null(((IStateManager)box).SaveViewState());
	}

	[Fact]
	public void ViewStateLoadsIntoFreshAndFilledCollections() {
		ReportToolbarItemCollection items = new ReportToolbarItemCollection();
		((IStateManager)items).TrackViewState();
		items.Add(new ReportToolbarLabel("Page"));
		items.Add(new ReportToolbarTextBox(ReportToolbarItemKind.PageNumber, "2", true));
		object state = ((IStateManager)items).SaveViewState();

		ReportToolbarItemCollection fresh = new ReportToolbarItemCollection();
		((IStateManager)fresh).LoadViewState(state);
		// An empty collection rebuilds the second entry as a plain ReportToolbarItem, not a
		// ReportToolbarTextBox, though its ItemKind is still restored.
		Assert.Equal(typeof(ReportToolbarItem), fresh[1].GetType());
		Assert.Equal(ReportToolbarItemKind.PageNumber, fresh[1].ItemKind);

		ReportToolbarItemCollection filled = new ReportToolbarItemCollection();
		// With a label and a text box already in place, loading is expected to set Text and
		// IsReadOnly on those existing objects.
		filled.AddRange(new ReportToolbarItem[] { new ReportToolbarLabel(), new ReportToolbarTextBox() });
		((IStateManager)filled).LoadViewState(state);
		Assert.Equal("Page", ((ReportToolbarLabel)filled[0]).Text);
		Assert.True(((ReportToolbarTextBox)filled[1]).IsReadOnly);
	}

	[Fact]
	public void PropertyGridSeesCategoriesAndToolboxImages() {
		Assert.Equal("Behavior", TypeDescriptor.GetProperties(typeof(ReportToolbarSeparator))["Width"].Category);
		// Each type's ToolboxBitmapAttribute must give a non-null image.
		foreach(System.Type type in new[] { typeof(XRPageInfo), typeof(XRPanel) })
			Assert.NotNull(((System.Drawing.ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(type)[typeof(System.Drawing.ToolboxBitmapAttribute)]).GetImage(type));
	}
}
