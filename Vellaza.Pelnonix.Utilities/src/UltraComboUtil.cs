/*
 * Fills Infragistics UltraCombo drop-downs with lookup lists, one static method per kind of list.
 * Each method names the properties the bound items use as the combo's value and display text,
 * binds a list fetched from a manager class, then calls Refresh. Many methods also turn on
 * suggest-append autocomplete, and several filter the fetched list in memory with LINQ before
 * binding it. The class holds no fields, so each call asks its manager for a list again and
 * rebinds the combo passed in.
 */
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinGrid;

using Infragistics.Win;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.Utilities
{
    /// <summary>
    /// Each method takes the combo to configure and returns nothing. The ValueMember and
    /// DisplayMember strings must match property names on the bound item type, because they are
    /// plain strings and the compiler does not check them.
    /// </summary>
    public static class UltraComboUtil
    {
        /// <summary>
        /// Uses the branch list from BranchManager, with mId as the value and mName as the text.
        /// Autocomplete is left as the combo already has it, as in User, CompanyNames, ModuleType
        /// and the later user and module methods.
        /// </summary>
        public static void Branch(UltraCombo myUltraCombo
                                   )
        {
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(BranchManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Binds the same UserManager.GetList result as UserUserFullName and UserDesignation, but
        /// here the selected value is the numeric mId, while those two return name strings.
        /// </summary>
        public static void User(UltraCombo myUltraCombo
                                   )
        {
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mUserFullName";
            myUltraCombo.SetDataBinding(UserManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        public static void CompanyNames(UltraCombo myUltraCombo)
        {
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(CompanyNamesManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }
        public static void AccountClassification(UltraCombo myUltraCombo
                                   )
        {
            // SuggestAppend lets the user type part of a name: matching rows are suggested and the
            // rest of the first match is filled into the text.
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(AccountClassificationManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        public static void AccountGroup(UltraCombo myUltraCombo
                                    )
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(AccountGroupManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        public static void AccountType(UltraCombo myUltraCombo
                                  )
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(AccountTypeManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// The only chart-of-account method that passes mParentId 0 and shows mCodeName instead of
        /// mName. How the criteria value shapes the query is up to ChartOfAccountManager.GetList.
        /// </summary>
        public static void ChartOfAccountMain(UltraCombo myUltraCombo
                                   )
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ChartOfAccountCriteria criteria = new ChartOfAccountCriteria();
            criteria.mParentId = 0;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mCodeName";
            myUltraCombo.SetDataBinding(ChartOfAccountManager.GetList(criteria), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Passes mParentId 1 to the manager and binds its result unchanged. The later
        /// chart-of-account methods start from this same query and then narrow it.
        /// </summary>
        public static void ChartOfAccount(UltraCombo myUltraCombo
                                   )
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ChartOfAccountCriteria criteria = new ChartOfAccountCriteria();
            criteria.mParentId = 1;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(ChartOfAccountManager.GetList(criteria), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Runs the same query as ChartOfAccount, then keeps only rows whose own mParentId is not
        /// 0. For example, rows with mParentId 0, 3 and 5 leave the two rows with 3 and 5. The
        /// filtered list is wrapped back into a ChartOfAccountCollection before it is bound.
        /// </summary>
        public static void ChartOfAccountSub(UltraCombo myUltraCombo
                                   )
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ChartOfAccountCriteria criteria = new ChartOfAccountCriteria();
            criteria.mParentId = 1;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(new ChartOfAccountCollection(ChartOfAccountManager.GetList(criteria).Where(x => x.mParentId != 0).ToList()), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Keeps accounts whose mName contains "Cash" or "Accounts Payable". The test is a
        /// case-sensitive substring match, so "Petty Cash Fund" is kept but "petty cash" is not.
        /// The result is bound as a plain List rather than a collection.
        /// </summary>
        public static void ChartOfAccountFilteredAP(UltraCombo myUltraCombo
                                    )
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ChartOfAccountCriteria criteria = new ChartOfAccountCriteria();
            criteria.mParentId = 1;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            ChartOfAccountCollection data = ChartOfAccountManager.GetList(criteria);
            List<ChartOfAccount> Type_list = data.Where(item => item.mName.Contains("Cash") || item.mName.Contains("Accounts Payable")).ToList();
            myUltraCombo.SetDataBinding(Type_list, null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Same filter as ChartOfAccountFilteredAP, with "Accounts Receivable" in place of
        /// "Accounts Payable". "Cash" accounts appear in both lists.
        /// </summary>
        public static void ChartOfAccountFilteredAR(UltraCombo myUltraCombo
                                   )
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ChartOfAccountCriteria criteria = new ChartOfAccountCriteria();
            criteria.mParentId = 1;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            ChartOfAccountCollection data = ChartOfAccountManager.GetList(criteria);
            List<ChartOfAccount> Type_list = data.Where(item => item.mName.Contains("Cash") || item.mName.Contains("Accounts Receivable")).ToList();
            myUltraCombo.SetDataBinding(Type_list, null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Keeps only accounts whose mBankReconAccount flag is true. If no account has that flag,
        /// the combo is bound to an empty list.
        /// </summary>
        public static void ChartOfAccountBankRecon(UltraCombo myUltraCombo
                                   )
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ChartOfAccountCriteria criteria = new ChartOfAccountCriteria();
            criteria.mParentId = 1;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(ChartOfAccountManager.GetList(criteria).Where(x => x.mBankReconAccount == true).ToList(), null, true);
            myUltraCombo.Refresh();
        }

        public static void AccountCategory(UltraCombo myUltraCombo
                                   )
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(AccountCategoryManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Binds the personnel list rather than the full user list, and shows only mFirstName. Two
        /// people with the same first name look the same in the text, but they can still be told
        /// apart by mId.
        /// </summary>
        public static void Personnel(UltraCombo myUltraCombo)
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mFirstName";
            myUltraCombo.SetDataBinding(UserManager.GetListPersonnel(), null,true);
            myUltraCombo.Refresh();
        }

        public static void AtcCode(UltraCombo myUltraCombo)
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(AtcCodeManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// The four payee methods that follow all filter one PayeeInformationManager list. This one
        /// keeps active payees whose mPayeeType is exactly "S". The comparison is ordinal, so a
        /// lowercase "s" is not matched.
        /// </summary>
        public static void Supplier(UltraCombo myUltraCombo)
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(PayeeInformationManager.GetList().Where(x => x.mPayeeType == "S" && x.mActive == true).ToList(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Same as Supplier but keeps active payees with type "C".
        /// </summary>
        public static void Customer(UltraCombo myUltraCombo)
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(PayeeInformationManager.GetList().Where(x => x.mPayeeType == "C" && x.mActive == true).ToList(), null, true);
            myUltraCombo.Refresh();
        }
        
        /// <summary>
        /// Keeps every active payee, whatever its mPayeeType. The list is therefore a superset of
        /// the Supplier, Customer and Normalnfo lists.
        /// </summary>
        public static void PayeeInformation(UltraCombo myUltraCombo)
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(PayeeInformationManager.GetList().Where(x => x.mActive == true).ToList(), null, true);
            myUltraCombo.Refresh();
        }
        /// <summary>
        /// Keeps active payees whose type is the two-letter code "NI".
        /// </summary>
        public static void Normalnfo(UltraCombo myUltraCombo)
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(PayeeInformationManager.GetList().Where(x => x.mPayeeType == "NI" && x.mActive == true).ToList(), null, true);
            myUltraCombo.Refresh();
        }

        public static void PaymentType(UltraCombo myUltraCombo)
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(PaymentTypeManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        public static void BankBranch(UltraCombo myUltraCombo)
        {
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(BankBranchManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// The value here is the string mModulePrefix, not an id, so callers read a prefix from the
        /// combo's Value. FsSettings uses the same members with another BIRPrefixNoManager list.
        /// </summary>
        public static void ModuleType(UltraCombo myUltraCombo
                                   )
        {
            myUltraCombo.ValueMember = "mModulePrefix";
            myUltraCombo.DisplayMember = "mDocTypeName";
            myUltraCombo.SetDataBinding(BIRPrefixNoManager.GetListModuleType(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Keeps only transaction books whose mModuleType equals module_type exactly. A value that
        /// matches no book leaves the combo empty. A null argument matches only books whose
        /// mModuleType is also null.
        /// </summary>
        public static void TransactionBook(UltraCombo myUltraCombo, string module_type)
        {
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(TransactionBookManager.GetList().Where(x => x.mModuleType == module_type).ToList(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Uses the same member names as ModuleType, so the bound items must also have
        /// mModulePrefix and mDocTypeName properties.
        /// </summary>
        public static void FsSettings(UltraCombo myUltraCombo
                                  )
        {
            myUltraCombo.ValueMember = "mModulePrefix";
            myUltraCombo.DisplayMember = "mDocTypeName";
            myUltraCombo.SetDataBinding(BIRPrefixNoManager.GetListFsSettings(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// The value and the text are both the full name, so Value returns the name string itself.
        /// Users who share a full name cannot be told apart by the selected value.
        /// </summary>
        public static void UserUserFullName(UltraCombo myUltraCombo)
        {
            myUltraCombo.ValueMember = "mUserFullName";
            myUltraCombo.DisplayMember = "mUserFullName";
            myUltraCombo.SetDataBinding(UserManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Shows each user's designation but returns the full name as the value. Picking a
        /// designation therefore yields the name of the user who holds it.
        /// </summary>
        public static void UserDesignation(UltraCombo myUltraCombo)
        {
            myUltraCombo.ValueMember = "mUserFullName";
            myUltraCombo.DisplayMember = "mDesignation";
            myUltraCombo.SetDataBinding(UserManager.GetList(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// The reverse pairing on the personnel list: first names are shown and the designation is
        /// returned as the value.
        /// </summary>
        public static void UserFullNameDesignation(UltraCombo myUltraCombo)
        {
            myUltraCombo.ValueMember = "mDesignation";
            myUltraCombo.DisplayMember = "mFirstName";
            myUltraCombo.SetDataBinding(UserManager.GetListPersonnel(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Values are mModulesItemKey strings from UserManager.GetListModules, and mTitleName is
        /// the visible text.
        /// </summary>
        public static void Modules(UltraCombo myUltraCombo)
        {
            myUltraCombo.ValueMember = "mModulesItemKey";
            myUltraCombo.DisplayMember = "mTitleName";
            myUltraCombo.SetDataBinding(UserManager.GetListModules(), null, true);
            myUltraCombo.Refresh();
        }

        /// <summary>
        /// Currencies come from CompanyNamesManager rather than a manager of their own, with the
        /// usual mId value and mName text.
        /// </summary>
        public static void Currency(UltraCombo myUltraCombo)
        {
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            myUltraCombo.SetDataBinding(CompanyNamesManager.GetListCurrency(), null, true);
            myUltraCombo.Refresh();
        }
    }
}
