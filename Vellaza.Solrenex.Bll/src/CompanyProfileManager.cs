using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// The company profiles for the Solrenex report headers, read through the Pelnonix profiles.
    /// </summary>
    [DataObject]
    public static class CompanyProfileManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static List<CompanyProfile> GetList()
        {
            return Vellaza.Pelnonix.Bll.CompanyProfileManager.GetList()
                .Select(p => new CompanyProfile { mId = p.mId, mName = p.mName, mAddress = p.mAddress, mReportLogo = p.mReportLogo })
                .ToList();
        }
    }
}
