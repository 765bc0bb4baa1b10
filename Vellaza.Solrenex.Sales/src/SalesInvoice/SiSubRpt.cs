/*
 * Typed access to a third Crystal Reports invoice layout held as an embedded resource. The class
 * names the resource through ResourceName and FullResourceName and returns sections and parameter
 * fields of the loaded report by fixed position. Unlike the other two invoice reports, it has no
 * cache component. Its parameter names carry a Pm_ prefix, and it adds zero-rated sales, total
 * withholding tax and remarks after the fields shared with SiMainRpt.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace Vellaza.Solrenex.Sales.SalesInvoice
{
    /// <summary>
    /// Subclass of ReportClass that ties itself to SiSubRpt.rpt; the base class loads and renders
    /// it, and the members below only add names and indexes.
    /// </summary>
    public class SiSubRpt : ReportClass
    {
        public SiSubRpt() { }

        /// <summary>
        /// File name of the embedded report; FullResourceName must agree with it.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "SiSubRpt.rpt";
            }
            // Writes are ignored, so the resource name stays fixed.
            set
            {
                // do nothing as ResourceName is read-only
            }
        }

        /// <summary>
        /// Always true, whatever is assigned.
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
        /// Full manifest name of the embedded resource; if the namespace or file location changes,
        /// this string must change with it.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Vellaza.Solrenex.Sales.SalesInvoice.SiSubRpt.rpt";
            }
            // Empty setter: the full name stays fixed.
            set
            {
            }
        }



        #region Report Sections
        /// <summary>
        /// Sections come by position from ReportDefinition.Sections; this layout uses nine, indexes
        /// 0 to 8.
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
        public Section PageHeaderSection1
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
        /// A report footer sits at index 6 here, ahead of Section5 and the page footer, so adding a
        /// section before it shifts three properties.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection2
        {
            get
            {
                // Index 8 is the highest used, so the layout needs at least nine sections for
                // every property to resolve.
                return ReportDefinition.Sections[8];
            }
        }
        #endregion


        #region Report Fields
        /// <summary>
        /// Each Pm_ property reads DataDefinition.ParameterFields by position; the prefix is part
        /// of the property name only and plays no part in the lookup.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_customer
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_customeraddress
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_date
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_terms
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_pono
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_tinno
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_approvedby
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_preparedby
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_notedby
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        /// <summary>
        /// sino is at 9 here, while SiMainRpt puts drno at 9 and sino at 11, so values set by index
        /// would land in the wrong field if the two reports were mixed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_sino
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_headeraddress
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_drno
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }

        /// <summary>
        /// vatablesales, vatamount and totaldueamount run 12, 13, 14 here; in SiMainRpt the same
        /// indexes hold vatablesales, totaldueamount and vatexemptsales.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_vatablesales
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_vatamount
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_totaldueamount
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_vatexemptsales
        {
            get
            {
                return DataDefinition.ParameterFields[15];
            }
        }

        /// <summary>
        /// ReportTitle and businessstyle sit at 16 and 17, the same indexes as in SiMainRpt.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_ReportTitle
        {
            get
            {
                return DataDefinition.ParameterFields[16];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_businessstyle
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }

        /// <summary>
        /// Indexes 18 to 20 exist only in this report; SiMainRpt stops at 17 and SalesInvoiceRpt
        /// uses 18 for vatexemptsales.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_zeroratedsales
        {
            get
            {
                return DataDefinition.ParameterFields[18];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_totalwithholdingtax
        {
            get
            {
                return DataDefinition.ParameterFields[19];
            }
        }

        /// <summary>
        /// Index 20 is the last, so the report must declare at least twenty-one parameter fields.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Pm_remarks
        {
            get
            {
                return DataDefinition.ParameterFields[20];
            }
        }
        #endregion

    }
}
