using System;
using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mDocType is a bool, so only two document types can be told apart. mDateCreated hides the
    /// base property of that name.
    /// </summary>
    public class BIRPrefixNo : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// DateCreated
        /// </summary>
        public DateTime mDateCreated { get; set; }
        /// <summary>
        /// DocType
        /// </summary>
        public bool mDocType { get; set; }
        /// <summary>
        /// DocTypeName
        /// </summary>
        public string mDocTypeName { get; set; }
        /// <summary>
        /// ModulePrefix
        /// </summary>
        public string mModulePrefix { get; set; }
        /// <summary>
        /// PadLeftValue
        /// </summary>
        public long mPadLeftValue { get; set; }
        /// <summary>
        /// StartNumber
        /// </summary>
        public long mStartNumber { get; set; }
        /// <summary>
        /// EndNumber
        /// </summary>
        public long mEndNumber { get; set; }
        /// <summary>
        /// InstanceNumber
        /// </summary>
        public string mInstanceNumber { get; set; }
        /// <summary>
        /// State
        /// </summary>
        public bool mState { get; set; }

        /// <summary>
        /// Start, end and pad values begin at 0, and mInstanceNumber starts null.
        /// </summary>
        public BIRPrefixNo() { }
    }
}
