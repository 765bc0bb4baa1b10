using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Vellaza.Solrenex.PurchasingReports
{
    /// <summary>
    /// This is a class that wraps ReportDocument. 
    /// It provides a way to cache reports in memory.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedSupplierTransactionHistoryRpt : Component, ICachedReport
    {
        /// <summary>
        /// This is the constructor for the class. 
        /// </summary>
        public CachedSupplierTransactionHistoryRpt()
        {
        }
        ///<summary>
        /// Whether the object can be cached. Always true.
        ///</summary>
        [Browsable(false) , DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
              return true;
            }
            // Empty setter, so the report stays cacheable whatever value is assigned.
            set
            {
            }
        }

        ///<summary>
        /// Whether the DataBase Logon information is shared.
        ///</summary>
        [Browsable(false) , DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            // Any value assigned is dropped, so logon information stays unshared.
            set
            {
            }
        }
        ///<summary>
        /// How long the report will be cached.
        ///</summary>
        [Browsable(false) , DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // This is the same constant the top item and top supplier wrappers use, so one
                // change moves all three timeouts.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            // Ignored, so the timeout stays at the shared default.
            set
            { 
            }
        }
        /// <summary>
        /// This method returns an instance of the report. 
        /// If IsCacheable is true, Cache Manager will save the report in its memory cache.
        /// All subsequent calls will return the report from the memory cache 
        /// until the report times out. At that point, a new instance of the report 
        /// is created and saved in the memory cache. 
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            // A new SupplierTransactionHistoryRpt is constructed on each call. The wrapper keeps
            // no instance of its own.
            SupplierTransactionHistoryRpt rpt = new SupplierTransactionHistoryRpt();
            // Hands the wrapper's site to the report so both share one container context.
            rpt.Site = Site;
            return rpt;
        }
        /// <summary>
        /// This method returns the customized key used by Cache Manager to cache the report.
        /// No customized key is provided here, so null is returned.
        /// </summary>
        public virtual  string  GetCustomizedCacheKey(RequestContext request)
        {
            // The request argument is unused, so every request yields the same null key.
            String key = null;
            return key;
        }
        
    }
}
