/*
 * Typed collection of FinancialStatementReports rows that adds no members; both constructors only
 * forward to BusinessCollectionBase, which supplies Sort and the rest of the behavior.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class FinancialStatementReportsCollection : BusinessCollectionBase<FinancialStatementReports>
    {
        #region CTORS

        public FinancialStatementReportsCollection()
        {
        }

        public FinancialStatementReportsCollection(IList<FinancialStatementReports> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
