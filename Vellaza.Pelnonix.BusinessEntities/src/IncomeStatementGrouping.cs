/*
 * Data holder tying a classification name to a group name and an integer group number, with mId
 * overriding BusinessBase and no logic.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class IncomeStatementGrouping : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public String mClassificationName { get; set; }

        public String mGroupName { get; set; }

        public Int32 mGroupNo { get; set; }
        #endregion
    }
}
