using System.Data.SqlClient;
using Vellaza.Pelnonix.Validation;
using Localization = Vellaza.Pelnonix.BusinessEntities.Localization.General;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// mCode and mName hide the BusinessBase members of those names. mDiscount here is a bool flag,
    /// unlike the double amounts named mDiscount on payable and receivable rows. mVatableRate is
    /// int, so a rate such as 12.5 cannot be stored. mAccountTypeNormalBalance is a separate string
    /// from the base mNormalBalance and mNormalBalanceName.
    /// </summary>
    public class ChartOfAccount : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }
        /// <summary>
        /// AccountClassificationId
        /// </summary>
        public int mAccountClassificationId { get; set; }
        /// <summary>
        /// AccountGroupId
        /// </summary>
        public int mAccountGroupId { get; set; }
        /// <summary>
        /// AccountTypeId
        /// </summary>
        public int mAccountTypeId { get; set; }
        /// <summary>
        /// AccountCategoryId
        /// </summary>
        public int mAccountCategoryId { get; set; }
        /// <summary>
        /// Code
        /// </summary>
        public string mCode { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string mName { get; set; }
        /// <summary>
        /// IsPayable
        /// </summary>
        public bool mIsPayable { get; set; }
        /// <summary>
        /// mClosingAccountId
        /// </summary>
        public int mClosingAccountId { get; set; }
        /// <summary>
        /// mIsVat
        /// </summary>
        public bool mIsVat { get; set; }
        /// <summary>
        /// mDiscount
        /// </summary>
        public bool mDiscount { get; set; }
        /// <summary>
        /// mClosingAccountIdName
        /// </summary>
        public string mClosingAccountIdName { get; set; }
        /// <summary>
        /// AccountTypeName
        /// </summary>
        public string mAccountTypeName { get; set; }
        /// <summary>
        /// AccountTypeNormalBalance
        /// </summary>
        public string mAccountTypeNormalBalance { get; set; }
        /// <summary>
        /// AccountClassificationName
        /// </summary>
        public string mAccountClassificationName { get; set; }
        /// <summary>
        /// AccountGroupName
        /// </summary>
        public string mAccountGroupName { get; set; }
        /// <summary>
        /// AccountCategoryName
        /// </summary>
        public string mAccountCategoryName { get; set; }
        /// <summary>
        /// MainAccountCode
        /// </summary>
        public string mMainAccountCode { get; set; }
        /// <summary>
        /// CodeName
        /// </summary>
        public string mCodeName { get; set; }

        /// <summary>
        /// VatableRate
        /// </summary>
        public int mVatableRate { get; set; }

        /// <summary>
        /// ModuleType
        /// </summary>
        public string mModuleType { get; set; }

        /// <summary>
        /// BankReconAccount
        /// </summary>
        public bool mBankReconAccount { get; set; }
        /// <summary>
        /// ExcludeQap
        /// </summary>
        public bool mExcludeQap { get; set; }

        /// <summary>
        /// After construction every id is 0, every flag false and every string null. A zero id is
        /// not told apart from an unset one here.
        /// </summary>
        public ChartOfAccount() { }
    }
}
