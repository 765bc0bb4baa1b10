using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Xunit;

namespace Vellaza.Tests
{
    /// <summary>
    /// The Solrenex data layer on the SQL Server stand-in.
    /// </summary>
    public class SolrenexDataTests : FreshStore
    {
        [Fact]
        public void ListIsFilteredByCodeAndCounted()
        {
            int id = WarehouseDB.Save(new Warehouse { mCode = "WH1", mName = "Main warehouse" });
            WarehouseDB.Save(new Warehouse { mCode = "WH2", mName = "Annex" });

            Assert.Equal("Main warehouse", WarehouseDB.GetItem(id).mName);
            Assert.Single(WarehouseDB.GetList(new WarehouseCriteria { mCode = "WH1" }));
            Assert.Equal(2, WarehouseDB.SelectCountForGetList(new WarehouseCriteria()));
        }

        [Fact]
        public void EntityBreakingARuleNeverReachesTheStore()
        {
            Assert.Throws<InvalidSaveOperationException>(() => WarehouseDB.Save(new Warehouse { mCode = "", mName = "No code" }));
            Assert.Equal(0, WarehouseDB.SelectCountForGetList(new WarehouseCriteria()));
        }
    }
}
