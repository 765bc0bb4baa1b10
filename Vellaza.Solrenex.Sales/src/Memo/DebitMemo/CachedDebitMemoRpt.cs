/*
 * Hooks the debit memo report into Crystal Reports' report caching: CreateReport builds a fresh
 * DebitMemoRpt, and the properties here give fixed caching settings for it. Every setter discards
 * the value assigned, so none of these settings can be changed from outside.
 */
namespace Vellaza.Solrenex.Sales.Memo.DebitMemo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedDebitMemoRpt : Component, ICachedReport
    {
        public CachedDebitMemoRpt()
        {
        }
        
        /// <summary>
        /// Always reports true, so the report is offered for caching.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Always false, so database logon information is not shared.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Uses the library's default timeout constant rather than a report-specific value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Each call returns a new report instance and gives it this component's Site, so it
        /// belongs to the same container.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            DebitMemoRpt rpt = new DebitMemoRpt();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returns null, so no customized cache key is supplied for any request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
