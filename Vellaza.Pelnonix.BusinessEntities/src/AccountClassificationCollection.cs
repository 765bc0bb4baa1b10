using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Create the AccountClassificationCollection object in the AccountClassification class
    /// that will hold the AccountClassification in a collection type.
    /// </summary>
    public class AccountClassificationCollection : BusinessCollectionBase<AccountClassification>
    {
        public AccountClassificationCollection() { }
        /// <summary>
        /// Passes initialList straight to the base constructor; this class adds no null or
        /// duplicate check.
        /// </summary>
        public AccountClassificationCollection(IList<AccountClassification> initialList)
            : base(initialList) { }
    }
}
