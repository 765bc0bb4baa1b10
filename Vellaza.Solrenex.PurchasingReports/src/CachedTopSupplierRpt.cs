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
    public class CachedTopSupplierRpt : Component, ICachedReport
    {
        /// <summary>
        /// This is the constructor for the class. 
        /// </summary>
        public CachedTopSupplierRpt()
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
            // Assignments have no effect, so the getter always reports true.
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
            // The value is discarded, so this wrapper never shares logon information.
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
                // This constant is shared with the other two wrappers, so changing it changes
                // every timeout together.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            // Ignored, leaving the timeout at the shared default.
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
            // Builds a new TopSupplierRpt on each call. Caching of the result is left to the
            // caller.
            TopSupplierRpt rpt = new TopSupplierRpt();
            // Gives the report this component's site so it shares the same container context.
            rpt.Site = Site;
            return rpt;
        }
        /// <summary>
        /// This method returns the customized key used by Cache Manager to cache the report.
        /// No customized key is provided here, so null is returned.
        /// </summary>
        public virtual  string  GetCustomizedCacheKey(RequestContext request)
        {
            // The request is never read, so the returned key is null for every call.
            String key = null;
            return key;
        }
        
    }
}
