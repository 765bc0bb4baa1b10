/*
 * Two enums give numeric codes: Modules numbers the program's modules and reports, and Tables
 * numbers stored tables. Each enum is numbered on its own. A value in one is not the code of the
 * same-named member in the other, so converting between them by cast gives the wrong member.
 * Modules also carries extra names that reuse existing values and add no new codes.
 */
using System.Resources;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Module codes run from 0 to 82 with one number left unused, then jump to 1001. The extra
	/// names at the end reuse those values and add none of their own.
	/// </summary>
	public enum Modules
	{
		AuditTrail = 0,
		User = 1,
		CompanyProfile = 2,
		CompanyNames = 3,
		AccountCategory = 4,
		AccountClassification = 5,
		AccountGroup = 6,
		AccountType = 7,
		PaymentFor = 8,
		PaymentType = 9,
		ChartOfAccount = 10,
		BIRPrefixNo = 11,
		Branch = 12,
		PayeeInformation = 13,
		GeneralJournal = 14,
		GeneralJournalDetails = 15,
		JournalEntry = 16,
		JournalEntryDetails = 17,
		AccountsPayable = 18,
		AccountsPayableDetails = 19,
		AccountsPayableProductDetails = 20,
		ProductItem = 21,
		AtcCode = 22,
		TransactionPrefix = 23,
		AccountsReceivable = 24,
		AccountsReceivableDetails = 25,
		AccountsReceivableProductDetails = 26,
		BankBranch = 27,
		BankBranchCheckDetails = 28,
		FinancialStatementReports = 29,
		IncomeStatementGrouping = 30,
		PaymentVoucher = 31,
		PaymentVoucherDetail = 32,
		PaymentVoucherAP = 33,
		AccountsPayableReceiving = 34,
		CashReceiptVoucher = 35,
		CashReceiptVoucherDetail = 36,
		CashReceiptVoucherAR = 37,
		TransactionBook = 38,
		TransactionBookDetails = 39,
		AccountsReceivableSales = 40,
		DefaultModuleSettings = 41,
		PettyCashVoucher = 42,
		PettyCashVoucherDetail = 43,
		ApprovalCode = 44,
		ApprovalCodeRequest = 45,
		PayeeInformationLedger = 46,
		AccountsPayableSubsidiaryLedger = 47,
		AccountsReceivableSubsidiaryLedger = 48,
		PayeeInformationLedgerDetail = 49,
		APAgingofAccounts = 50,
		ARAgingofAccounts = 51,
		APOutstanding = 52,
		AROutstanding = 53,
		ChartOfAccountFS = 54,
		CashReceiptVoucherPLD = 55,
		PaymentVoucherPLD = 56,
		CashDisbursement = 57,
		CashReceipt = 58,
		AccountsPayableReversingEntries = 59,
		APPerSeries = 60,
		APClosed = 61,
		AccountsPayableCancelled = 62,
		AccountsReceivableCancelled = 63,
		CashReceiptVoucherCancelled = 64,
		PaymentVoucherCancelled = 65,
		PettyCashVoucherCancelled = 66,
		TransactionClose = 67,
		TransactionCloseDetails = 68,
		ProductItemPurchase = 69,
		ProductItemSales = 70,
		BankRecon = 71,
		BankReconDetails = 72,
		ChartOfAccountSetup = 73,
		PaymentVoucherPayroll = 74,
		CheckVoucher = 75,
		CheckVoucherDetails = 76,
		/// <summary>
		/// 77 is skipped, so code that counts from 0 upward and casts each int meets one number
		/// with no named member; Enum.IsDefined returns false for it.
		/// </summary>
		CheckVoucherReleased = 78,
		ProductItemCashDisbursement = 79,
		ProductItemCashReceipts = 80,
		PaymentVoucherPO = 81,
		CashReceiptVoucherSI = 82,

		/// <summary>
		/// Kept at 1001, well away from the 0 to 82 run; the Administrator name below resolves to
		/// this same value.
		/// </summary>
		HistoryPrint = 1001,

		/// <summary>
		/// Other names the plugins give these modules; each has the value of the module it names.
		/// </summary>
		iDMisChartOfAccount = ChartOfAccount,
		Logistics = CompanyProfile,
		Special = CompanyNames,
		PayeeInfo = PayeeInformation,
		AccountsPayableCollection = AccountsPayable,
		APInterestMaintenance = APOutstanding,
		AROutStanding = AROutstanding,
		/// <summary>
		/// Each of these names equals an earlier member. Enum.ToString on such a value may print
		/// either name. A switch cannot hold case labels for both a name and its target, such as
		/// Administrator and HistoryPrint, because the compiler rejects duplicate case values.
		/// </summary>
		Administrator = HistoryPrint,
	} //end of enum Modules

	/// <summary>
	/// Table codes run from 1 to 71 without gaps, then 1001, 1002 and two values above 10000.
	/// qaQt_UserAccess takes 2, which pushes each following table one number past its same-named
	/// module. FinancialStatementReports has no table entry, and that brings the numbers back in
	/// step.
	/// </summary>
	public enum Tables
	{
		qaQt_User = 1,
		qaQt_UserAccess = 2,
		/// <summary>
		/// Worked example: (Tables)Modules.CompanyProfile is 2, which is qaQt_UserAccess, not
		/// qaQt_CompanyProfile at 3.
		/// </summary>
		qaQt_CompanyProfile = 3,
		qaQt_CompanyNames = 4,
		qaQt_AccountCategory = 5,
		qaQt_AccountClassification = 6,
		qaQt_AccountGroup = 7,
		qaQt_AccountType = 8,
		qaQt_PaymentFor = 9,
		qaQt_PaymentType = 10,
		qaQt_ChartOfAccount = 11,
		qaQt_BIRPrefixNo = 12,
		qaQt_Branch = 13,
		qaQt_PayeeInformation = 14,
		qaQt_GeneralJournal = 15,
		qaQt_GeneralJournalDetails = 16,
		qaQt_JournalEntry = 17,
		qaQt_JournalEntryDetails = 18,
		qaQt_AccountsPayable = 19,
		qaQt_AccountsPayableDetails = 20,
		qaQt_AccountsPayableProductDetails = 21,
		qaQt_ProductItem = 22,
		qaQt_AtcCode = 23,
		qaQt_TransactionPrefix = 24,
		qaQt_AccountsReceivable = 25,
		qaQt_AccountsReceivableDetails = 26,
		qaQt_AccountsReceivableProductDetails = 27,
		qaQt_BankBranch = 28,
		qaQt_BankBranchCheckDetails = 29,
		/// <summary>
		/// From here to qaQt_PayeeInformationLedger at 46, each table has the same number as its
		/// same-named module.
		/// </summary>
		qaQt_IncomeStatementGrouping = 30,
		qaQt_PaymentVoucher = 31,
		qaQt_PaymentVoucherDetail = 32,
		qaQt_PaymentVoucherAP = 33,
		qaQt_AccountsPayableReceiving = 34,
		qaQt_CashReceiptVoucher = 35,
		qaQt_CashReceiptVoucherDetail = 36,
		qaQt_CashReceiptVoucherAR = 37,
		qaQt_TransactionBook = 38,
		qaQt_TransactionBookDetails = 39,
		qaQt_AccountsReceivableSales = 40,
		qaQt_DefaultModuleSettings = 41,
		qaQt_PettyCashVoucher = 42,
		qaQt_PettyCashVoucherDetail = 43,
		qaQt_ApprovalCode = 44,
		qaQt_ApprovalCodeRequest = 45,
		qaQt_PayeeInformationLedger = 46,
		/// <summary>
		/// The numbers part again here. This table is 47, while
		/// Modules.PayeeInformationLedgerDetail is 49, because Modules 47 and 48 have no table
		/// entries. By the end, qaQt_CashReceiptVoucherSI is 71 against module 82.
		/// </summary>
		qaQt_PayeeInformationLedgerDetail = 47,
		qaQt_ChartOfAccountFS = 48,
		qaQt_CashReceiptVoucherPLD = 49,
		qaQt_PaymentVoucherPLD = 50,
		qaQt_AccountsPayableReversingEntries = 51,
		qaQt_AccountsPayableCancelled = 52,
		qaQt_AccountsReceivableCancelled = 53,
		qaQt_CashReceiptVoucherCancelled = 54,
		qaQt_PaymentVoucherCancelled = 55,
		qaQt_PettyCashVoucherCancelled = 56,
		qaQt_TransactionClose = 57,
		qaQt_TransactionCloseDetails = 58,
		qaQt_ProductItemPurchase = 59,
		qaQt_ProductItemSales = 60,
		qaQt_BankRecon = 61,
		qaQt_BankReconDetails = 62,
		qaQt_ChartOfAccountSetup = 63,
		qaQt_PaymentVoucherPayroll = 64,
		qaQt_CheckVoucher = 65,
		qaQt_CheckVoucherDetails = 66,
		qaQt_CheckVoucherReleased = 67,
		qaQt_ProductItemCashDisbursement = 68,
		qaQt_ProductItemCashReceipts = 69,
		qaQt_PaymentVoucherPO = 70,
		qaQt_CashReceiptVoucherSI = 71,

		/// <summary>
		/// These two sit far outside the 1 to 71 run and have no same-named counterpart in Modules.
		/// </summary>
		qaBi_Purchase = 10016,
		qaBi_Inventory = 10017,
		
		/// <summary>
		/// Shares 1001 with Modules.HistoryPrint; qtPr_AttachedFiles at 1002 has no Modules member.
		/// </summary>
		qtPr_HistoryPrint = 1001,
		qtPr_AttachedFiles = 1002

	}
}
