/*
 * Represents a return of issued goods to the warehouse, tied to one issuance by id and number. It
 * holds preparer, returner, checker and receiver ids, a post flag and detail lines.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToWarehouse : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public string mNumber { get; set; }
        public int mIssuanceId { get; set; }
        public int mPreparedById { get; set; }
        public int mReturnById { get; set; }
        public int mCheckedById { get; set; }
        public int mReceivedById { get; set; }
        public bool mPost { get; set; }

        public string mPreparedByName { get; set; }
        public string mCheckedByName { get; set; }
        public string mReturnByName { get; set; }
        public string mIssuanceNo { get; set; }
        /// <summary>
        /// The line and deleted-line collections are both null until assigned.
        /// </summary>
        public ReturnToWarehouseDetailCollection mReturnToWarehouseDetailCollection { get; set; }
        public ReturnToWarehouseDetailCollection mDeletedReturnToWarehouseDetailCollection { get; set; }
    }

}
