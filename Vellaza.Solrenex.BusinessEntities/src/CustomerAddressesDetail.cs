/*
 * Holds one customer address record, split into parts from lot number to country, and builds a
 * display name from those parts when no explicit name is set.
 */
using System.Linq;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CustomerAddressesDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mCustomerId { get; set; }
        public string mContactAddress { get; set; }
        public string mEmailAddress { get; set; }
        public string mLotNo { get; set; }
        public string mStreet { get; set; }
        public string mSubdivision { get; set; }
        public string mBarangay { get; set; }
        public string mCity { get; set; }
        public string mProvince { get; set; }
        public string mZipCode { get; set; }
        public string mCountry { get; set; }
        public bool mIsDefault { get; set; }
        /// <summary>
        /// Backing value for mName; the setter stores any value as given, so setting null or
        /// whitespace makes the getter derive the name again.
        /// </summary>
        private string _mName;

        public string mName
        {
            get
            {
                // Returns the stored name if it has text, or else joins the non-blank parts with
                // ", ": lot "12", blank street and city "Cebu" give "12, Cebu".
                return !string.IsNullOrWhiteSpace(_mName) ? _mName : string.Join(", ", new[] { mLotNo, mStreet, mSubdivision, mBarangay, mCity, mProvince, mZipCode, mCountry }.Where(s => !string.IsNullOrWhiteSpace(s)));
            }
            set
            {
                _mName = value;
            }
        }
    }
}
