/*
 * Static data-object facade that passes currency reads straight to CurrencyDB, adding no filtering
 * or caching.
 */
using System.ComponentModel;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Static data-object facade over CurrencyDB for the currency pickers.
    /// </summary>
    [DataObject]
    public static class CurrencyManager
    {
        /// <summary>
        /// Marked as the default select method for data-source designers.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CurrencyCollection GetList()
        {
            // A fresh CurrencyCriteria, so the result is whatever CurrencyDB returns for default
            // criteria.
            return GetList(new CurrencyCriteria());
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CurrencyCollection GetList(CurrencyCriteria currencyCriteria)
        {
            return CurrencyDB.GetList(currencyCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Currency GetItem(int id)
        {
            return CurrencyDB.GetItem(id);
        }
    }
}
