/*
 * Gives typed access to a Crystal Reports invoice layout held as an embedded resource, plus a
 * companion component that lets a report cache create and hold instances of it. SalesInvoiceRpt
 * names its resource through ResourceName and FullResourceName and exposes the loaded report's
 * sections and parameter fields by fixed position. CachedSalesInvoiceRpt implements ICachedReport:
 * CreateReport builds a new SalesInvoiceRpt, and its other members give fixed cache settings.
 * Every accessor below works by index, so its name only holds while the .rpt file keeps the same
 * order of sections and parameters.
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
    /// Report class bound to one embedded .rpt file; the base ReportClass supplies loading,
    /// parameter setting and export, and this subclass adds the resource names and positional
    /// accessors.
    /// </summary>
    public class SalesInvoiceRpt : ReportClass
    {
        public SalesInvoiceRpt() { }

        /// <summary>
        /// Short resource name without the namespace prefix; it must stay in step with
        /// FullResourceName below.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "SalesInvoiceRpt.rpt";
            }
            // Assignments are silently dropped, so the name stays fixed and callers get no error
            // if they try to change it.
            set
            {
                // do nothing as ResourceName is read-only
            }
        }

        /// <summary>
        /// Always reports true, and writes to it are ignored the same way as for the resource
        /// names.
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
        /// Namespace plus file name; this string must equal the manifest name of the embedded .rpt,
        /// so moving the file or renaming the namespace means updating it.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Vellaza.Solrenex.Sales.SalesInvoice.SalesInvoiceRpt.rpt";
            }
            set
            {
            }
        }



        #region Report Sections
        /// <summary>
        /// Each section property returns the section at a fixed position in
        /// ReportDefinition.Sections, so the names hold only while the layout keeps this order.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section HeaderSection
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section HeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        /// <summary>
        /// The highest index used is 6, so the loaded layout needs at least seven sections for
        /// every section property to resolve.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        #endregion


        #region Report Fields
        /// <summary>
        /// Parameter properties index DataDefinition.ParameterFields by position, not by name; a
        /// parameter added, removed or reordered in the .rpt shifts every later index.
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
        /// Index 5 holds Sono only in this report; SiMainRpt has no Sono and puts tinno at 5, so
        /// code written for one report cannot reuse these indexes on the other.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Sono
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_tinno
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_approvedby
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_preparedby
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_notedby
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }

        /// <summary>
        /// Only this report has a datereceivedcounted parameter, which pushes sino to index 11 and
        /// the later fields further along.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_datereceivedcounted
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
        public IParameterField Parameter_headeraddress
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_drno
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_businessstyle
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }

        /// <summary>
        /// The VAT fields sit at 15 to 18 here, for example vatablesales at 15 against 12 in
        /// SiMainRpt.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vatablesales
        {
            get
            {
                return DataDefinition.ParameterFields[15];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vatamount
        {
            get
            {
                return DataDefinition.ParameterFields[16];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_totaldueamount
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }

        /// <summary>
        /// Index 18 is the last one used, so the report must declare at least nineteen parameter
        /// fields.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vatexemptsales
        {
            get
            {
                return DataDefinition.ParameterFields[18];
            }
        }
        #endregion

    }

    /// <summary>
    /// Cache entry for SalesInvoiceRpt; a report cache asks it whether to cache, how long to keep
    /// an entry and how to build a fresh report.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedSalesInvoiceRpt : Component, ICachedReport
    {
        public CachedSalesInvoiceRpt() { }

        /// <summary>
        /// Always true, so the report may be kept in the cache; the setter ignores its value.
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
        /// Always false; the setter is empty, so this cannot be switched on from outside.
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
        /// Uses the library's default timeout and ignores assignments, so the timeout cannot be
        /// tuned per report here.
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
        /// Returns a new SalesInvoiceRpt on each call; nothing is reused between calls.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            SalesInvoiceRpt rpt = new SalesInvoiceRpt();
            // Passes on this component's Site so the new report sits in the same container as the
            // component that created it.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returns null for every request, so nothing from the RequestContext is added to the cache
        /// key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            String key = null;
            return key;
        }
    }
}
