/*
 * Returns the collection from ProjectItemHistoryDataDB.GetListGoodsIntransit for the given
 * criteria, passing both straight through with no filtering or sorting here.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities.Collection;

namespace Vellaza.Solrenex.Bll
{
    public static class ProductItemHistoryDataManager
    {
        public static ProductItemHistoryDataCollection GetListInventoryBook(ProductItemHistoryDataCriteria criteria)
        {
            return ProductItemHistoryDataDB.GetListGoodsIntransit(criteria);
        }
    }
}
