/*
 * Wraps OrMainRpt for Crystal Reports report caching. The document is always cacheable, keeps the
 * shared default timeout and does not share database logon details. CreateReport hands out a new
 * OrMainRpt on each call.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
namespace Vellaza.Solrenex.Sales.SalesInvoice
{
	[ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
    public class CachedOrMainRpt : System.ComponentModel.Component, ICachedReport
	{
		#region InternalReportDesignerCode
        public CachedOrMainRpt()
		{
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // Values assigned to these properties are dropped, so a caller cannot switch caching
            // off or change the timeout through this class.
            set{}
        }
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public virtual bool ShareDBLogonInfo
      {
        get
        {
          return false;
         }
         set { }
      }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public virtual TimeSpan CacheTimeOut
      {
        get { return CachedReportConstants.DEFAULT_TIMEOUT; }
        set{}
      }
        public virtual ReportDocument CreateReport()
		{
			OrMainRpt rpt = new OrMainRpt();
			// The new report takes this component's Site, so it shares the wrapper's container
			// context.
			rpt.Site = this.Site;
			return rpt;
		}
        public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Null means no custom cache key is built from the request.
			string key = null;
			return key;
		}
		#endregion
	}
}
