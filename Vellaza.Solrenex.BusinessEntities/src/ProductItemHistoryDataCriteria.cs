/*
 * Extends ProductItemHistoryData with an int ApprovedById, a bool isClose and a string ViewType.
 * None of them uses the m prefix found on other members.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductItemHistoryDataCriteria : ProductItemHistoryData
    {

        public int ApprovedById { get; set; }


        public bool isClose { get; set; }
        public string ViewType { get; set; }
        public ProductItemHistoryDataCriteria() : base() { }
    }
}
