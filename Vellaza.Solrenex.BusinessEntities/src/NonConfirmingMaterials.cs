/*
 * Declares a header entity with an mNumber and two detail collections, one for current rows and
 * one for deleted rows. It also declares its detail entity, which carries mNcmId. Each entity has
 * a collection type, built empty or from a given list, and a criteria type that inherits its
 * properties.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class NonConfirmingMaterials : BusinessBase
    {
        public override int mId { get; set; }
        public string mNumber { get; set; }
        public NonConfirmingMaterialsDetailCollection mNonConfirmingMaterialsDetailCollection { get; set; }
        /// <summary>
        /// Neither detail collection is created here, so both stay null until a caller assigns
        /// them.
        /// </summary>
        public NonConfirmingMaterialsDetailCollection mDeletedNonConfirmingMaterialsDetailCollection { get; set; }
    }

    public class NonConfirmingMaterialsCollection : BusinessCollectionBase<NonConfirmingMaterials>
    {
        public NonConfirmingMaterialsCollection()
        {
        }

        public NonConfirmingMaterialsCollection(IList<NonConfirmingMaterials> initialList)
            : base(initialList)
        {
        }
    }

    public class NonConfirmingMaterialsCriteria : NonConfirmingMaterials
    {
    }

    public class NonConfirmingMaterialsDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mNcmId { get; set; }
    }

    public class NonConfirmingMaterialsDetailCollection : BusinessCollectionBase<NonConfirmingMaterialsDetail>
    {
        public NonConfirmingMaterialsDetailCollection()
        {
        }

        public NonConfirmingMaterialsDetailCollection(IList<NonConfirmingMaterialsDetail> initialList)
            : base(initialList)
        {
        }
    }

    public class NonConfirmingMaterialsDetailCriteria : NonConfirmingMaterialsDetail
    {
    }
}
