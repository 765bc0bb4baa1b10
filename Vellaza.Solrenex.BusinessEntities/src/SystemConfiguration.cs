/*
 * Holds a configuration entry on BusinessBase as a string field and value pair with an mIsUsed
 * flag. No attributes validate either string.
 */
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SystemConfiguration : BusinessBase
    {

        public override int mId { get; set; }
        public string mMetaField { get; set; }
        public string mMetaValue { get; set; }
        public bool mIsUsed { get; set; }

        public SystemConfiguration()
            : base()
        {


        }
    }
}
