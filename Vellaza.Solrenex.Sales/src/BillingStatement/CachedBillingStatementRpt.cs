/*
 * Implements ICachedReport for the billing statement, letting Crystal's report caching build
 * BillingStatementRpt instances on demand. The report is marked cacheable with the default timeout
 * and without shared database logon information. Every setter ignores its value, so these settings
 * are fixed in code.
 */
namespace Vellaza.Solrenex.Sales.BillingStatement
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.Serialization;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedBillingStatementRpt : Component, ICachedReport
    { 
        public CachedBillingStatementRpt()
        {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always true; assignment has no effect.
                return true;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Always false, regardless of what is assigned.
                return false;
            }
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default cache timeout constant.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        public virtual ReportDocument CreateReport()
        {
            // A new report instance is built on each call and gets this component's Site before it
            // is returned.
            BillingStatementRpt rpt = new BillingStatementRpt();
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for every request.
            string key = null;
            return key;
        }
    }
}
