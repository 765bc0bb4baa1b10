/*
 * Checks the business entities' Validate() directly, with no store or window. Each test builds an
 * entity with an object initializer, calls Validate(), and reads the outcome from its return value
 * and from the BrokenRules collection it fills. The cases cover a required name, ids that must not
 * be 0, a code's minimum length, a positive price, and a criteria type that carries its entity's
 * rules.
 */
using System.Linq;
using Xunit;
using S = Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Tests
{
    /// <summary>
    /// The entities' own Validate(), as the data and logic layers call it before a save.
    /// </summary>
    public class EntityValidationTests
    {
        [Fact]
        public void ValidProductPasses()
        {
            // Name, unit and currency are enough for a product to pass; code and price are left
            // unset and still pass.
            var product = new S.Product { mName = "Bolt M8", mUnitId = 1, mCurrencyId = 1 };
            Assert.True(product.Validate());
            Assert.Empty(product.BrokenRules);
        }

        [Fact]
        public void EveryBrokenRuleIsCollected()
        {
            // Empty name and both "0" ids: each rule is reported, not only the first.
            var product = new S.Product { mName = "" };
            Assert.False(product.Validate());
            var messages = product.BrokenRules.Select(r => r.Message).ToList();
            Assert.Contains("Please select purchase unit", messages);
            Assert.Contains("Please select currency", messages);
            // The name rule's wording is matched loosely, by either word its message may contain.
            Assert.Contains(messages, m => m.Contains("required") || m.Contains("description"));
        }

        [Fact]
        public void CodeShorterThanItsMinimumFails()
        {
            // Two characters fail and three pass, so the code's minimum length is exactly 3.
            var inventory = new S.Inventory { mCode = "AB", mName = "Main store" };
            Assert.False(inventory.Validate());
            Assert.Contains(inventory.BrokenRules, r => r.Message.Contains("at least 3 characters"));

            inventory.mCode = "ABC";
            Assert.True(inventory.Validate());
        }

        [Fact]
        public void ZeroIdAndZeroPriceAreRefused()
        {
            // A decimal quantity of 0.00 counts as "0": numbers compare as numbers.
            var line = new S.DeliveryReceiptsDetail { mProductId = 0, mQuantity = 0.00m };
            Assert.False(line.Validate());
            // Exactly two rules break here: one for the product id of 0 and one for the quantity.
            Assert.Equal(2, line.BrokenRules.Count);

            var price = new S.CanvassDetailSupplier { mSupplierId = 3, mPrice = 0m };
            Assert.False(price.Validate());
            // A zero price and a negative price both fail; only a positive one, 12.5, passes.
            price.mPrice = -1m;
            Assert.False(price.Validate());
            price.mPrice = 12.5m;
            Assert.True(price.Validate());
        }

        [Fact]
        public void QuotationWithoutCustomerIsRefused()
        {
            var quotation = new S.SalesQuotation { mCustomerId = 0, mCurrencyById = 1 };
            Assert.False(quotation.Validate());
            Assert.Contains(quotation.BrokenRules, r => r.Message == "Please select customer");
        }

        [Fact]
        public void CriteriaInheritTheEntitysRules()
        {
            var criteria = new S.ProductCriteria { mName = "Bolt M8", mUnitId = 0, mCurrencyId = 1 };
            // A unit id of 0 fails the criteria just as it would fail the product it is built on.
            Assert.False(criteria.Validate());
        }
    }
}
