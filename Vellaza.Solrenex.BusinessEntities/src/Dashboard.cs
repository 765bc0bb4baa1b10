/*
 * Holds one dashboard entry: a timestamp, optional profile image bytes, a read flag, a message
 * text and an amount.
 */
using Vellaza.Solrenex.BusinessEntities;
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class Dashboard : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDateTime { get; set; }
        public byte[] mProfileImage { get; set; }
        public bool mIsRead { get; set; }
        public string mNotifMessage { get; set; }
        public decimal mAmount { get; set; }
    }
}
