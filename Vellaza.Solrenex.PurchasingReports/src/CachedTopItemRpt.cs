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
    public class CachedTopItemRpt : Component, ICachedReport
    {
        /// <summary>
        /// This is the constructor for the class. 
        /// </summary>
        public CachedTopItemRpt()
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
            // Assignments are discarded, so the getter's true holds whatever a caller or designer
            // sets.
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
            // The setter ignores its value, so this wrapper never shares logon information.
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
                // All three wrappers return this same constant, so changing it changes all their
                // timeouts together.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            // Ignored like the other setters, so the timeout cannot be set per instance.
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
            // A fresh report object is built on every call; any reuse comes from the caching side,
            // not from here.
            TopItemRpt rpt = new TopItemRpt();
            // Passes this component's site on so the report sits in the same container context.
            rpt.Site = Site;
            return rpt;
        }
        /// <summary>
        /// This method returns the customized key used by Cache Manager to cache the report.
        /// No customized key is provided here, so null is returned.
        /// </summary>
        public virtual  string  GetCustomizedCacheKey(RequestContext request)
        {
            // The request is not consulted, so the key never varies with request details.
            String key = null;
            return key;
        }
        
    }
}
