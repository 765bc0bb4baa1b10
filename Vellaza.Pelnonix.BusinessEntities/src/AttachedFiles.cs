using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the AttachedFiles table.
    /// </summary>
    public class AttachedFiles : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// TableId
        /// </summary>
        public int mTableId { get; set; }

        /// <summary>
        /// RowId
        /// </summary>
        public int mRowId { get; set; }

        /// <summary>
        /// FileAttached
        /// </summary>
        public byte[] mFileAttached { get; set; }

        /// <summary>
        /// FileType
        /// </summary>
        public string mFileType { get; set; }

    }
}
