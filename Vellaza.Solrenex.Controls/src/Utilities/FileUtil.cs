using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using Vellaza.Pelnonix.Bll;

namespace Vellaza.Solrenex.Utilities
{
    /// <summary>
    /// Feeds the company header of the Solrenex reports.
    /// </summary>
    public static class FileUtil
    {
        /// <summary>
        /// The report's "ReportLogo" table gets the company list, whose mHeaderReport is the logo.
        /// </summary>
        public static void ReportLogo(ReportDocument rd)
        {
            rd.Database.Tables["ReportLogo"].SetDataSource(CompanyNamesManager.GetList());
        }

        /// <summary>
        /// The report's "ReportCertLogo" table gets the company list, whose mHeaderReport2 is the
        /// certification logo.
        /// </summary>
        public static void ReportCertLogo(ReportDocument rd)
        {
            rd.Database.Tables["ReportCertLogo"].SetDataSource(CompanyNamesManager.GetList());
        }

        /// <summary>
        /// PNG bytes of the image; null for no image.
        /// </summary>
        public static byte[] ImageToByte(Image img) { return Vellaza.Pelnonix.Utilities.FileUtil.ImageToByte(img); }
    }
}
