using System;
using System.Collections;
using System.Linq;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.Controls
{
    /// <summary>
    /// Searches the product items by code or name. The list is the one the form put in
    /// SessionUtil.mProductItemCollection, or every product item when it set none.
    /// </summary>
    public class SearchProductItemControl : SearchControlBase
    {
        public event EventHandler _GetProductItem;
        public event EventHandler _SearchingProductItem;

        /// <summary>
        /// The product item picked last.
        /// </summary>
        public ProductItem mProductItem { get; set; }

        protected override IList Find(string text)
        {
            ProductItemCollection items = SessionUtil.mProductItemCollection ?? ProductItemManager.GetList();
            return items.Where(x => Matches(x.mCode, x.mName, text)).ToList();
        }

        protected override string PickedText(object item)
        {
            return ((ProductItem)item).mName;
        }

        protected override void OnPicked(object item)
        {
            mProductItem = (ProductItem)item;
            _GetProductItem?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSearching()
        {
            _SearchingProductItem?.Invoke(this, EventArgs.Empty);
        }
    }
}
