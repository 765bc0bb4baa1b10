/*
 * Wraps MainSalesInvoiceRpt for Crystal Reports report caching. It reports the document as
 * cacheable, uses the shared default timeout, does not share database logon details, and builds a
 * fresh report instance whenever the cache asks for one.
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
    public class CachedMainSalesInvoiceRpt : System.ComponentModel.Component, ICachedReport
	{
		#region InternalReportDesignerCode
        public CachedMainSalesInvoiceRpt()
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
            // The setter discards any assigned value, so each of these three flags always reads as
            // its fixed getter value.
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
			MainSalesInvoiceRpt rpt = new MainSalesInvoiceRpt();
			// Copies this component's Site onto the new report so both sit in the same container
			// context.
			rpt.Site = this.Site;
			return rpt;
		}
        public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Returning null supplies no request-specific cache key, so every request gets the
			// same customization, which is none.
			string key = null;
			return key;
		}
		#endregion
	}
}
