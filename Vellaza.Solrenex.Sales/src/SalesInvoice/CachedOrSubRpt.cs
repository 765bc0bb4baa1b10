/*
 * Wraps OrSubRpt for Crystal Reports report caching. The document is marked cacheable, uses the
 * shared default timeout and keeps database logon details unshared. Each CreateReport call returns
 * a new OrSubRpt tied to this component's Site.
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
    public class CachedOrSubRpt : System.ComponentModel.Component, ICachedReport
	{
		#region InternalReportDesignerCode
        public CachedOrSubRpt()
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
            // The setter ignores its value, so IsCacheable stays true however it is assigned.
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
            OrSubRpt rpt = new OrSubRpt();
			// Passing the Site on keeps the new report in the same container context as this
			// wrapper.
			rpt.Site = this.Site;
			return rpt;
		}
        public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// No custom key is derived from the request; null is returned for every call.
			string key = null;
			return key;
		}
		#endregion
	}
}
