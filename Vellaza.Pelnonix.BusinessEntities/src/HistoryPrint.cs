/*
 * Data holder for one print entry: the table and row ids, report name, who printed it, the filter
 * date range, and a screen capture and a PDF as byte arrays, with mId overriding BusinessBase.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class HistoryPrint : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public Int32 mTableId { get; set; }

        public Int32 mRowId { get; set; }

        public String mReportName { get; set; }

        public String mPrintBy { get; set; }

        /// <summary>
        /// The filter dates are DateTime values and become DateTime.MinValue when never set; the
        /// two byte arrays stay null until set.
        /// </summary>
        public System.DateTime mFilterStartDate { get; set; }

        public System.DateTime mFilterEndDate { get; set; }

        public Byte[] mScreenCapture { get; set; }

        public Byte[] mPdfFile { get; set; }
        #endregion
    }
}
