/*
 * Typed collection of PayeeInformation items that adds no members; both constructors only forward
 * to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PayeeInformationCollection : BusinessCollectionBase<PayeeInformation>
    {
        #region CTORS

        public PayeeInformationCollection()
        {
        }

        public PayeeInformationCollection(IList<PayeeInformation> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
