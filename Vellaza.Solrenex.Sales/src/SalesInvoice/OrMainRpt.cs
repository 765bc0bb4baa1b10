/*
 * Gives typed access to a Crystal Reports document whose layout is embedded in this assembly as
 * OrMainRpt.rpt. The resource name properties tell the ReportClass base which embedded layout to
 * load. Every section and parameter property is a plain positional lookup into the loaded report
 * or data definition, read again on each access. The class keeps no fields of its own, and
 * CachedOrMainRpt creates instances of it through CreateReport.
 */
using System.ComponentModel;
using System.Drawing.Design;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Vellaza.Solrenex.Sales.SalesInvoice
{
	/// <summary>
	/// Every index below depends on the order of sections and parameter fields inside
	/// OrMainRpt.rpt. If that file is reordered, these properties keep their names but return other
	/// objects, so indexes and file must change together.
	/// </summary>
	public class OrMainRpt : ReportClass
	{
		public OrMainRpt()
		{
		}
    
		/// <summary>
		/// This is the short file name only. Its setter, like the setters of the next two
		/// properties, ignores the value, so the resource location cannot be changed at run time.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "OrMainRpt.rpt";
			}
			set
			{
				// do nothing; 
			}
		}
		/// <summary>
		/// Always reads as true; an assigned value is discarded.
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
		/// <summary>
		/// Must equal the assembly's manifest name for the embedded file, which is the default
		/// namespace plus the file name. Moving OrMainRpt.rpt to another folder or changing the
		/// namespace changes that manifest name, and this string would then point at no resource.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "Vellaza.Solrenex.Sales.SalesInvoice.OrMainRpt.rpt";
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
			// Sections are taken by position, and the names do not track the positions.
			// HeaderSection is index 0, PageHeaderSection2 is index 1 and Section3 is index 2.
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
    
		/// <summary>
		/// Section5 at index 4 is the last of the five exposed sections. Any later section in the
		/// file has no property here.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		} 
    
		/// <summary>
		/// Customer parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_customer
		{
			get
			{
				// Parameter fields are also looked up by position, so index 0 must stay the
				// customer field in the .rpt. Indexes 0 to 3, customer through tinno, match
				// OrSubRpt's Pm_ fields one for one.
				return this.DataDefinition.ParameterFields[0];
			}
		}
    
		/// <summary>
		/// Customeraddress parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_customeraddress
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
    
		/// <summary>
		/// Date parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_date
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}
    
		/// <summary>
		/// tinno parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_tinno
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}
    
		/// <summary>
		/// drno parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_drno
		{
			get
			{
				// Here drno sits at index 4 and sino at index 6, the reverse of OrSubRpt. Values
				// cannot be copied between the two reports by index.
				return this.DataDefinition.ParameterFields[4];
			}
		}
    
		/// <summary>
		/// Headeraddress parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_headeraddress
		{
			get
			{
				return this.DataDefinition.ParameterFields[5];
			}
		}
    
		/// <summary>
		/// sino parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_sino
		{
			get
			{
				return this.DataDefinition.ParameterFields[6];
			}
		}
    
		/// <summary>
		/// businessstyle parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_businessstyle
		{
			get
			{
				return this.DataDefinition.ParameterFields[7];
			}
		}
    
		/// <summary>
		/// vatablesales parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_vatablesales
		{
			get
			{
				// The amount fields run vatablesales 8, totaldueamount 9, vatexemptsales 10,
				// vatamount 11. OrSubRpt puts vatamount at 9 and totaldueamount at 10, so index 9
				// means a different amount in each report.
				return this.DataDefinition.ParameterFields[8];
			}
		}
    
		/// <summary>
		/// totaldueamount parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_totaldueamount
		{
			get
			{
				return this.DataDefinition.ParameterFields[9];
			}
		}
    
		/// <summary>
		/// vatexemptsales parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_vatexemptsales
		{
			get
			{
				return this.DataDefinition.ParameterFields[10];
			}
		}
    
		/// <summary>
		/// vatamount parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_vatamount
		{
			get
			{
				return this.DataDefinition.ParameterFields[11];
			}
		}
    
		/// <summary>
		/// customeraddress2 parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_customeraddress2
		{
			get
			{
				// From customeraddress2 at 12 through remarks2 at 19, the positions again match
				// OrSubRpt's Pm_ fields.
				return this.DataDefinition.ParameterFields[12];
			}
		}
    
		/// <summary>
		/// amountinwords parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_amountinwords
		{
			get
			{
				return this.DataDefinition.ParameterFields[13];
			}
		}
    
		/// <summary>
		/// remarks parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_remarks
		{
			get
			{
				return this.DataDefinition.ParameterFields[14];
			}
		}
    
		/// <summary>
		/// amountinwords2 parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_amountinwords2
		{
			get
			{
				// amountinwords2 at 15 is a separate field from amountinwords at 13, and each must
				// be read through its own index.
				return this.DataDefinition.ParameterFields[15];
			}
		}
    
		/// <summary>
		/// cwt parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_cwt
		{
			get
			{
				return this.DataDefinition.ParameterFields[16];
			}
		}
    
		/// <summary>
		/// is_exempt parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_is_exempt
		{
			get
			{
				return this.DataDefinition.ParameterFields[17];
			}
		}
    
		/// <summary>
		/// zeroratedsales parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_zeroratedsales
		{
			get
			{
				return this.DataDefinition.ParameterFields[18];
			}
		}
    
		/// <summary>
		/// remarks2 parameter property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_remarks2
		{
			get
			{
				// Index 19 is the highest exposed, giving twenty parameter fields numbered 0 to
				// 19. A field added to the .rpt has no property here until one is written with its
				// position.
				return this.DataDefinition.ParameterFields[19];
			}
		}
	}
}
