/*
 * Fetches purchase schedule inventory for a start and end date as a raw DataTable, handed straight
 * from the data layer.
 */
using System;
using System.Data;
using System.ComponentModel;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Purchase Schedule Manager Classes
    /// </summary>
    [DataObject]
    public class PurchaseScheduleManager
    {
        public static DataTable GetList(DateTime startDate, DateTime endDate)
        {
            // Both dates pass through with no order check.
            return PurchaseScheduleDB.GetPurchaseScheduleInventory(startDate, endDate);
        }
    }
}
