/*
 * Attributes that carry a designer type name or a property category, the category's caption looked
 * up through ReportLocalizer, which returns strings by enum position.
 */
namespace DevExpress.XtraReports {
    // Finds this assembly's toolbox images.
    public class ResFinder {
    }

    public class XRDesignerAttribute : System.Attribute {
        public XRDesignerAttribute(string designerTypeName) {
            DesignerTypeName = designerTypeName;
        }
        public string DesignerTypeName { get; private set; }
    }

    public class SRCategoryAttribute : System.ComponentModel.CategoryAttribute {
        public SRCategoryAttribute(Localization.ReportStringId id)
            : base(Localization.ReportLocalizer.GetString(id)) {
        }
    }
}

namespace DevExpress.XtraReports.Localization {
    public enum ReportStringId { CatBehavior, PanelDesignMsg }

    public static class ReportLocalizer {
        static readonly string[] strings = { "Behavior", "Place controls here to group them" };

        public static string GetString(ReportStringId id) {
            // The ordinal indexes the array, so CatBehavior (0) gives "Behavior"; each new
            // ReportStringId member needs a string at the same position, or this throws
            // IndexOutOfRangeException.
            return strings[(int)id];
        }
    }
}
