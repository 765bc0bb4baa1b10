using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace Vellaza.Solrenex.Sales.DeliveryReceipts
{
/// <summary>
    /// Summary description for DrMainRpt.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedDrMainRpt : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// Component form of DrMainRpt for a report cache. It hands out new report instances on
        /// request.
        /// </summary>
        public CachedDrMainRpt() : base()
        {
        }

        #region ICachedReport Members

        /// <summary>
        /// Flag to state if the report is a cachable report
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Caching is always on. Like the other settings here, the setter ignores assignments.
            get {return true;}
            set{;}
        }

        /// <summary>
        /// Flag to state if the cached report instance can be shared across all users and session.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // False keeps database logon info from being shared between users and sessions.
            get { return false; }
            set{;}
        }

        /// <summary>
        /// TimeSpan representing the amount of time after which the report will expire from the cache.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get{ return CachedReportConstants.DEFAULT_TIMEOUT;}
            set{;}
        }

        /// <summary>
        /// Creates the report instance
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call builds a new report. The component's Site is passed on to it.
            DrMainRpt rpt = new DrMainRpt();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Always null, so no request-specific cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }

        #endregion

    }

/// <summary>
    /// Summary description for DrSubRpt.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedDrSubRpt : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// Same cache wrapper as CachedDrMainRpt, for DrSubRpt. Its settings are fixed the same
        /// way: cacheable, no shared logon, default timeout.
        /// </summary>
        public CachedDrSubRpt() : base()
        {
        }

        #region ICachedReport Members

        /// <summary>
        /// Flag to state if the report is a cachable report
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get {return true;}
            set{;}
        }

        /// <summary>
        /// Flag to state if the cached report instance can be shared across all users and session.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set{;}
        }

        /// <summary>
        /// TimeSpan representing the amount of time after which the report will expire from the cache.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get{ return CachedReportConstants.DEFAULT_TIMEOUT;}
            set{;}
        }

        /// <summary>
        /// Creates the report instance
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            DrSubRpt rpt = new DrSubRpt();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }

        #endregion

    }
}
