/*
 * View data for a page info and a panel; the page info's text is fixed at construction from its
 * root report's current PageIndex and PageCount, so it matches its page only when built inside
 * XtraReport's page loop.
 */
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native {
    public class PageInfoViewData : ControlViewData {
        public PageInfoViewData(XRPageInfo pageInfo)
            : base(pageInfo, new ControlViewData[0]) {
            XtraReport report = pageInfo.RootReport;
            Text = pageInfo.GetText(report.PageIndex, report.PageCount);
        }
    }

    public class PanelViewData : ControlViewData {
        public PanelViewData(XRPanel panel, ControlViewData[] childrenData)
            : base(panel, childrenData) {
        }
    }
}
