/*
 * Wraps a second Crystal Reports invoice layout, held as an embedded resource, in a typed
 * ReportClass and pairs it with an ICachedReport component. SiMainRpt names its resource and
 * returns the loaded report's sections and parameter fields by fixed position. CachedSiMainRpt
 * builds a new SiMainRpt in CreateReport and reports fixed cache settings. The parameter list
 * overlaps with SalesInvoiceRpt but its order differs, so index-based code for one report does not
 * fit the other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace Vellaza.Solrenex.Sales.SalesInvoice
{
    /// <summary>
    /// Report class tied to SiMainRpt.rpt; loading and exporting come from ReportClass, and the
    /// members here only name the resource and reach into its definition.
    /// </summary>
    public class SiMainRpt : ReportClass
    {
        public SiMainRpt() { }

        /// <summary>
        /// Resource file name alone; FullResourceName adds the namespace.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "SiMainRpt.rpt";
            }
            // The value is ignored, so the name cannot be changed at run time.
            set
            {
                // do nothing as ResourceName is read-only
            }
        }

        /// <summary>
        /// Always true; assignments are dropped.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing as read-only
            }
        }

        /// <summary>
        /// Must match the manifest name of the embedded SiMainRpt.rpt, namespace included, or the
        /// report cannot be found.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Vellaza.Solrenex.Sales.SalesInvoice.SiMainRpt.rpt";
            }
            // Empty setter: the full name cannot be overwritten.
            set
            {
            }
        }



        #region Report Sections
        /// <summary>
        /// Sections are reached by position; this layout has six of them, indexes 0 to 5.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section HeaderSection
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        /// <summary>
        /// Index 1 is a report header here, while in SalesInvoiceRpt the same index is
        /// HeaderSection2, so section indexes are not shared between the reports.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        #endregion


        #region Report Fields
        /// <summary>
        /// Parameters are read by position in DataDefinition.ParameterFields; the property name
        /// does not look anything up.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_customer
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_customeraddress
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_date
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_terms
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pono
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        /// <summary>
        /// tinno sits at 5 here because this report has no Sono parameter, unlike SalesInvoiceRpt
        /// where tinno is at 6.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_tinno
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_approvedby
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_preparedby
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_notedby
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        /// <summary>
        /// drno comes before headeraddress and sino in this report (9, 10, 11); SalesInvoiceRpt
        /// puts sino at 11 but drno at 13.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_drno
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_headeraddress
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_sino
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vatablesales
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }

        /// <summary>
        /// totaldueamount is at 13 and vatamount at 15, the reverse of their order in SiSubRpt,
        /// where vatamount is 13 and totaldueamount 14.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_totaldueamount
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vatexemptsales
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vatamount
        {
            get
            {
                return DataDefinition.ParameterFields[15];
            }
        }

        /// <summary>
        /// reporttitle exists in this report but not in SalesInvoiceRpt.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_reporttitle
        {
            get
            {
                return DataDefinition.ParameterFields[16];
            }
        }

        /// <summary>
        /// Index 17 is the highest used, so the report must declare at least eighteen parameters.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_businessstyle
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }
        #endregion

    }

    /// <summary>
    /// Lets a report cache build and hold SiMainRpt instances.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedSiMainRpt : Component, ICachedReport
    {
        public CachedSiMainRpt() { }

        /// <summary>
        /// Always true, so instances may be cached; the setter does nothing.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always false and cannot be changed, since the setter is empty.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the library default timeout; any value assigned is thrown away.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Builds a new report on each call and gives it this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            SiMainRpt rpt = new SiMainRpt();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Always null, so no part of the request goes into the cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            String key = null;
            return key;
        }
    }
}
