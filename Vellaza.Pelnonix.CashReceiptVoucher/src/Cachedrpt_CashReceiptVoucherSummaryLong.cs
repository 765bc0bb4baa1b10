/*
 * Exposes the long cash receipt voucher summary report to the Crystal Reports caching layer
 * through ICachedReport. Callers read the fixed cache policy from the properties and call
 * CreateReport for each new document.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;


namespace Vellaza.Pelnonix.CashReceiptVoucher
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class Cachedrpt_CashReceiptVoucherSummaryLong : Component, ICachedReport
    {
        public Cachedrpt_CashReceiptVoucherSummaryLong()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Always true, and the empty setter discards any value assigned.
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Always false, and assignments are likewise ignored.
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Fixed to the shared default timeout, so setting it has no effect.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call builds a new long summary document and gives it this component's Site, so
            // the report sits in the same container.
            rpt_CashReceiptVoucherSummaryLong rptObj = new rpt_CashReceiptVoucherSummaryLong();
            rptObj.Site = this.Site;
            return rptObj;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Always null, so no request gets a customized cache key.
            string key = null;
            return key;
        }
    }
}
