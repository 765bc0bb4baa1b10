using System;
using System.Collections;
using System.Linq;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.Controls
{
    /// <summary>
    /// Searches the payees by code or name. The list is the one the form put in
    /// SessionUtil.mPayeeInformationCollection, or every payee when it set none.
    /// </summary>
    public class SearchSupplierControl : SearchControlBase
    {
        public event EventHandler _GetPayeeInformation;
        public event EventHandler _SearchingPayeeInformation;

        /// <summary>
        /// The payee picked last.
        /// </summary>
        public BusinessEntities.PayeeInformation mPayeeInformation { get; set; }

        protected override IList Find(string text)
        {
            PayeeInformationCollection items = SessionUtil.mPayeeInformationCollection ?? PayeeInformationManager.GetList();
            return items.Where(x => Matches(x.mCode, x.mName, text)).ToList();
        }

        protected override string PickedText(object item)
        {
            return ((BusinessEntities.PayeeInformation)item).mName;
        }

        protected override void OnPicked(object item)
        {
            mPayeeInformation = (BusinessEntities.PayeeInformation)item;
            _GetPayeeInformation?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSearching()
        {
            _SearchingPayeeInformation?.Invoke(this, EventArgs.Empty);
        }
    }
}
