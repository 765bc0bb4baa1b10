/*
 * Holds one supplier address on BusinessBase, split into lot, street, subdivision, barangay, city,
 * province, zip code and country. It also keeps a full contact address string, an email and a
 * default flag.
 */
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierAddressesDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mSupplierId { get; set; }
        /// <summary>
        /// Each row carries its own default flag. Nothing here ensures that only one address per
        /// supplier is marked as the default.
        /// </summary>
        public bool mIsDefault { get; set; }
        public string mContactAddress { get; set; }
        public string mEmail { get; set; }
        public string mLotNo { get; set; }
        public string mStreet { get; set; }
        public string mSubdivision { get; set; }
        public string mBarangay { get; set; }
        public string mCity { get; set; }
        public string mProvince { get; set; }
        public string mZipCode { get; set; }
        public string mCountry { get; set; }
    }
}
