/*
 * Wraps the embedded Crystal Reports layout for a debit memo as a typed report class. The base
 * ReportClass finds the .rpt layout through the resource names returned here. The remaining
 * properties expose the layout's sections and parameter fields by fixed position, so callers can
 * set values such as the memo number or customer name through a property instead of a string
 * lookup. Every overridden setter ignores its value, so these settings stay fixed at run time.
 */
namespace Vellaza.Solrenex.Sales.Memo.DebitMemo
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    
    
    public class DebitMemoRpt : ReportClass
    {
        public DebitMemoRpt()
        {
        }
        
        /// <summary>
        /// Short file name of the layout, paired with FullResourceName below; the two must name the
        /// same .rpt embedded in this assembly.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "DebitMemoRpt.rpt";
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Fixed at true; as with the resource names, assignments are discarded.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Must match the manifest name the build gives the embedded .rpt, which is namespace plus
        /// file name; moving or renaming the file or namespace changes the real name, and this
        /// string has to follow or the layout is not found.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Vellaza.Solrenex.Sales.Memo.DebitMemo.DebitMemoRpt.rpt";
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Sections are taken by position in ReportDefinition.Sections, not by name. Index 0 is
        /// read as the header. If sections are added, removed or reordered in the .rpt, these
        /// properties quietly return a different section than their names say.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section HeaderSection
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            // Indexes 2 to 5 carry only generic names, so what each holds is decided by the layout
            // file.
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
   
        /// <summary>
        /// Parameter accessors index DataDefinition.ParameterFields by position, 0 through 10. The
        /// order of parameters in the .rpt must match this list, or a property such as
        /// Parameter_DebitMemoNo reaches another field. If fewer than eleven parameters are
        /// defined, reading the higher indexes fails.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_HeaderAddress
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DebitMemoNo
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CustomerName
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Date
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
     
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Remarks
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        /// Index 5 is a second address parameter, separate from Parameter_HeaderAddress at index 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Address
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>
        /// Indexes 6 to 9 come in pairs: each name at an even index is followed by its designation
        /// at the next odd index.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ReceivedBy
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ReceivedByDesignation
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CheckedBy
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CheckedByDesignation
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }
        
        /// <summary>
        /// Last of the eleven positional parameters, index 10.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Tin
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }
   
    }
}
