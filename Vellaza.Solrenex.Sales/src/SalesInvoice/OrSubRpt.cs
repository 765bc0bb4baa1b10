/*
 * Gives typed access to a second Crystal Reports document, embedded as OrSubRpt.rpt. It takes the
 * same twenty parameters as OrMainRpt under Pm_ prefixed names, partly in a different order, and
 * exposes seven sections instead of five. The resource name properties point the ReportClass base
 * at the embedded layout, and every other property is a positional lookup into the loaded
 * definition, read on each access. The class keeps no fields, and CachedOrSubRpt builds instances
 * of it through CreateReport.
 */
using System.ComponentModel;
using System.Drawing.Design;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Vellaza.Solrenex.Sales.SalesInvoice
{
	/// <summary>
	/// Each index below is bound to the order of sections and parameter fields in OrSubRpt.rpt.
	/// Reordering that file leaves these names in place while they return different objects.
	/// </summary>
	public class OrSubRpt : ReportClass
	{
		public OrSubRpt()
		{
		}
    
		/// <summary>
		/// Assignments to this property and the next two are ignored, so only these getters decide
		/// which embedded resource is used.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "OrSubRpt.rpt";
			}
			set
			{
				// do nothing; 
			}
		}
		/// <summary>
		/// Always true; a value set here is dropped.
		/// </summary>
		public override bool NewGenerator
		{
			get
			{
				return true;
			}
			set
			{
				// do nothing;
			}
		}
		public override string FullResourceName
		{
			get
			{
				// Built from the namespace and the file name, so it must match the manifest name
				// of the embedded OrSubRpt.rpt. That name changes if the file moves to another
				// folder or the default namespace changes, and this string would then find
				// nothing.
				return "Vellaza.Solrenex.Sales.SalesInvoice.OrSubRpt.rpt";
			}
			set
			{
				// do nothing;
			}
		}
		// Section Properties 
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section HeaderSection
		{
			get
			{
				// Seven sections are exposed, indexes 0 to 6. That is two more than OrMainRpt,
				// with an extra HeaderSection2 at index 1 and a second page header.
				return this.ReportDefinition.Sections[0];
			}
		}
    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section HeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
		{
			get
			{
				// Names and positions drift apart here: PageHeaderSection3 is index 2, and
				// PageHeaderSection4 is index 3.
				return this.ReportDefinition.Sections[2];
			}
		}
    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				// Section3 here is index 4, while OrMainRpt's Section3 is index 2. A matching name
				// in the two classes does not mean a matching position in the files.
				return this.ReportDefinition.Sections[4];
			}
		}
    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				// Section5 at index 6 is the last exposed section; a later section in the file
				// would have no property.
				return this.ReportDefinition.Sections[6];
			}
		} 
    
		/// <summary>
		/// Pm_customer parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_customer
		{
			get
			{
				// Parameters are read by position through DataDefinition.ParameterFields.
				// Pm_customer through Pm_tinno, indexes 0 to 3, line up with the same fields in
				// OrMainRpt.
				return this.DataDefinition.ParameterFields[0];
			}
		}
    
		/// <summary>
		/// Pm_customeraddress parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_customeraddress
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
    
		/// <summary>
		/// Pm_date parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_date
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}
    
		/// <summary>
		/// Pm_tinno parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_tinno
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}
    
		/// <summary>
		/// Pm_sino parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_sino
		{
			get
			{
				// From here the order departs from OrMainRpt. Pm_sino is index 4 and Pm_drno is
				// index 6, where OrMainRpt has drno at 4 and sino at 6; Pm_headeraddress stays at
				// 5 in both.
				return this.DataDefinition.ParameterFields[4];
			}
		}
    
		/// <summary>
		/// Pm_headeraddress parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_headeraddress
		{
			get
			{
				return this.DataDefinition.ParameterFields[5];
			}
		}
    
		/// <summary>
		/// Pm_drno parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_drno
		{
			get
			{
				return this.DataDefinition.ParameterFields[6];
			}
		}
    
		/// <summary>
		/// Pm_businessstyle parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_businessstyle
		{
			get
			{
				return this.DataDefinition.ParameterFields[7];
			}
		}
    
		/// <summary>
		/// Pm_vatablesales parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_vatablesales
		{
			get
			{
				// Amount fields here run vatablesales 8, vatamount 9, totaldueamount 10,
				// vatexemptsales 11. OrMainRpt has totaldueamount 9, vatexemptsales 10, vatamount
				// 11. Filling this report with OrMainRpt's index 9 would put the total due into
				// Pm_vatamount.
				return this.DataDefinition.ParameterFields[8];
			}
		}
    
		/// <summary>
		/// Pm_vatamount parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_vatamount
		{
			get
			{
				return this.DataDefinition.ParameterFields[9];
			}
		}
    
		/// <summary>
		/// Pm_totaldueamount parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_totaldueamount
		{
			get
			{
				return this.DataDefinition.ParameterFields[10];
			}
		}
    
		/// <summary>
		/// Pm_vatexemptsales parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_vatexemptsales
		{
			get
			{
				return this.DataDefinition.ParameterFields[11];
			}
		}
    
		/// <summary>
		/// Pm_customeraddress2 parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_customeraddress2
		{
			get
			{
				// From Pm_customeraddress2 at 12 through Pm_remarks2 at 19, the indexes again
				// match OrMainRpt one for one.
				return this.DataDefinition.ParameterFields[12];
			}
		}
    
		/// <summary>
		/// Pm_amountinwords parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_amountinwords
		{
			get
			{
				return this.DataDefinition.ParameterFields[13];
			}
		}
    
		/// <summary>
		/// Pm_remarks parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_remarks
		{
			get
			{
				return this.DataDefinition.ParameterFields[14];
			}
		}
    
		/// <summary>
		/// Pm_amountinwords2 parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_amountinwords2
		{
			get
			{
				// Pm_amountinwords2 at 15 is a distinct field from Pm_amountinwords at 13.
				return this.DataDefinition.ParameterFields[15];
			}
		}
    
		/// <summary>
		/// Pm_cwt parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_cwt
		{
			get
			{
				return this.DataDefinition.ParameterFields[16];
			}
		}
    
		/// <summary>
		/// Pm_is_exempt parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_is_exempt
		{
			get
			{
				return this.DataDefinition.ParameterFields[17];
			}
		}
    
		/// <summary>
		/// Pm_zeroratedsales parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_zeroratedsales
		{
			get
			{
				return this.DataDefinition.ParameterFields[18];
			}
		}
    
		/// <summary>
		/// Pm_remarks2 parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Pm_remarks2
		{
			get
			{
				// Index 19 is the last exposed, giving twenty parameter fields numbered 0 to 19. A
				// field added to the .rpt needs a new property with its own position before it can
				// be reached here.
				return this.DataDefinition.ParameterFields[19];
			}
		}
	}
}
