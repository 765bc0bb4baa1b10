/*
 * Exposes the CanvassRpt report through the ICachedReport contract. The three properties report
 * fixed caching settings, and CreateReport builds a new CanvassRpt on each call, linked to this
 * component's Site. None of the settings can be changed, because every setter discards its value.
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
    /// Summary description for Canvass.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedCanvassRpt : Component, ICachedReport
    {
    public CachedCanvassRpt()
    {
        }

    [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable
        {
            // Always true, so the report is offered as cacheable no matter what a designer or
            // caller assigns.
            get {return true;}
        set { ;}
        }

    [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Fixed at false, and the empty setter ignores assignments.
            get {return false;}
        set { ;}
        }

    [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Each instance reports the shared default timeout rather than storing its own.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
        set { ;}
        }

    public virtual ReportDocument CreateReport()
    {
            CanvassRpt rpt = new CanvassRpt();
            // Passing on Site gives the new report this component's container and services. It
            // stays null when the component is not sited.
            rpt.Site = this.Site;
            return rpt;
      }

    public virtual string GetCustomizedCacheKey( RequestContext request)
    {
      string key = null;

      // The default behavior of this method is to return null. If a derived
      // cached report requires a customized cache key, return that here.

      return key;
    }
  }

}
