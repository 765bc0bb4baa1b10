using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    /// <summary>
    /// Typed list of CustomerPO records built on BusinessCollectionBase.
    /// </summary>
    public class CustomerPOCollection : BusinessCollectionBase<CustomerPO>
    {
        public CustomerPOCollection() { }

        public CustomerPOCollection(IList<CustomerPO> initialList)
            : base(initialList) { }
    }
}
