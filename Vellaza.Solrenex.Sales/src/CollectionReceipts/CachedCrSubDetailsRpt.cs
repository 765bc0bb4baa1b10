/*
 * Adapts the CrSubDetailsRpt report to ICachedReport in the same way as the main receipt's cached
 * wrapper. CreateReport returns a new CrSubDetailsRpt on this component's site each time. The
 * cache settings are fixed values whose setters do nothing.
 */
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace Vellaza.Solrenex.Sales.CollectionReceipts
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrSubDetailsRpt : Component, ICachedReport
    {
        public CachedCrSubDetailsRpt() { }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set {}
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            // Always false whatever is assigned, so database logon info is not marked for sharing
            // with other reports.
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            // The timeout is always CachedReportConstants.DEFAULT_TIMEOUT, and assigning a new
            // TimeSpan has no effect.
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            CrSubDetailsRpt rpt = new CrSubDetailsRpt();
            // The report is created fresh on each call and is not reused by this component.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;

            return key;
        }
    }
}
