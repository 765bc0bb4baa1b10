/*
 * Minimal data holder with only an id, which overrides BusinessBase's mId, and a name.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class Inventory : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public String mName { get; set; }
        #endregion
    }
}
