/*
 * Adapts the CrMainRpt receipt report to the ICachedReport contract so that a report cache can
 * build it on demand. Each CreateReport call makes a new CrMainRpt on this component's site. The
 * caching settings come from getters that ignore assignment.
 */
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace Vellaza.Solrenex.Sales.CollectionReceipts
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrMainRpt : Component, ICachedReport
    {
        public CachedCrMainRpt() { }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // Assignments are discarded, so the getter always reports the report as cacheable.
            set {}
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            CrMainRpt rpt = new CrMainRpt();
            // Copies this component's Site onto the new report so that both sit in the same
            // container.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;

            // No per-request key is built: the request is never read and null is returned every
            // time.
            return key;
        }
    }
}
