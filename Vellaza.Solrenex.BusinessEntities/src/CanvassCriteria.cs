/*
 * Extends Canvass with nullable start and end dates for both the prepared date and the needed
 * date. It also adds two separate flags, mForPr and mForPo, which are false until set.
 */
using System;
using System.ComponentModel.DataAnnotations;
  
namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassCriteria : Canvass
    {
        public DateTime? mStartDatePrepared { get; set; }
        public DateTime? mEndDatePrepared { get; set; }
        public DateTime? mStartDateNeeded { get; set; }
        public DateTime? mEndDateNeeded { get; set; }

        public bool mForPr { get; set; }
        public bool mForPo { get; set; }


        public CanvassCriteria() : base() { }
    }
}
