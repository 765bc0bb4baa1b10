/*
 * Mirrors CachedCanvassRpt for the supplier variant, exposing CanvassSupplierRpt through
 * ICachedReport. The caching settings are fixed: cacheable, no shared logon info, and the default
 * timeout. CreateReport returns a fresh CanvassSupplierRpt on every call, and its Site is copied
 * from this component.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Vellaza.Solrenex.Procurement.Canvass
{
    /// <summary>
    /// Summary description for CanvassSupplierRpt.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedCanvassSupplierRpt : Component, ICachedReport
    {
        public CachedCanvassSupplierRpt()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Returns true unconditionally. Values assigned through the setter are dropped, so
            // designers cannot turn caching off here.
            get { return true; }
            set { ; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Fixed at false, and assignments are ignored.
            get { return false; }
            set { ; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Reads the common default timeout on each access. Nothing is stored per instance.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set { ; }
        }

        public virtual ReportDocument CreateReport()
        {
            CanvassSupplierRpt rpt = new CanvassSupplierRpt();
            // Copying Site links the new report to this component's container, or to none if the
            // component is unsited.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;

            // The default behavior of this method is to return null. If a derived
            // cached report requires a customized cache key, return that here.

            return key;
        }
    }
}
