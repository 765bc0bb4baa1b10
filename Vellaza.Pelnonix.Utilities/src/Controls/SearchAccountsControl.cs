using System;
using System.Collections;
using System.Linq;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.Controls
{
    /// <summary>
    /// Searches the chart of accounts by code or name. The list is the one the form put in
    /// SessionUtil.mChartOfAccountCollection, or the whole chart when it set none.
    /// </summary>
    public class SearchAccountsControl : SearchControlBase
    {
        public event EventHandler _GetChartOfAccount;
        public event EventHandler _SearchingChartOfAccount;

        /// <summary>
        /// The account picked last.
        /// </summary>
        public BusinessEntities.ChartOfAccount mChartOfAccount { get; set; }

        protected override IList Find(string text)
        {
            ChartOfAccountCollection items = SessionUtil.mChartOfAccountCollection ?? ChartOfAccountManager.GetList();
            return items.Where(x => Matches(x.mCode, x.mName, text)).ToList();
        }

        protected override string PickedText(object item)
        {
            return ((BusinessEntities.ChartOfAccount)item).mName;
        }

        protected override void OnPicked(object item)
        {
            mChartOfAccount = (BusinessEntities.ChartOfAccount)item;
            _GetChartOfAccount?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSearching()
        {
            _SearchingChartOfAccount?.Invoke(this, EventArgs.Empty);
        }
    }
}
