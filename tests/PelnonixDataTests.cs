/*
 * Exercises the Pelnonix DB classes and managers against the store supplied by the FreshStore
 * base. The tests check round trips, optimistic concurrency, credential lookup, header-to-line
 * filtering, audit logging, voucher-number prefixing and criteria filtering. The DB types are
 * called directly for plain persistence. The managers are called where audit rows or detail
 * collections are expected. Audit rows are read back from qaQt_Audit through the inherited Rows
 * helper, and several assertions count rows, so they depend on each test starting without rows
 * left by other tests.
 */
using System.Data;
using System.Linq;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Xunit;

namespace Vellaza.Tests
{
    /// <summary>
    /// The Pelnonix data layer and managers on the SQL Server stand-in.
    /// </summary>
    public class PelnonixDataTests : FreshStore
    {
        /// <summary>
        /// Save returns a positive id for a new record and the same id again when the record
        /// already exists, so one Save call serves both insert and update.
        /// </summary>
        [Fact]
        public void RecordIsSavedReadUpdatedAndDeleted()
        {
            var accountType = new AccountType { mName = "Assets", mRemarks = "current", mSortBy = 1 };
            int id = AccountTypeDB.Save(accountType);
            Assert.True(id > 0);

            AccountType stored = AccountTypeDB.GetItem(id);
            Assert.Equal("Assets", stored.mName);
            // A record read back is expected to carry a concurrency id of eight elements.
            Assert.Equal(8, stored.mConcurrencyId.Length);
            Assert.Contains(AccountTypeDB.GetList(new AccountTypeCriteria()), a => a.mId == id);

            stored.mName = "Fixed assets";
            Assert.Equal(id, AccountTypeDB.Save(stored));
            Assert.Equal("Fixed assets", AccountTypeDB.GetItem(id).mName);
            // Exactly one account type is expected, so this relies on the store holding none
            // before the test, and the update must not add a second row.
            Assert.Equal(1, AccountTypeDB.SelectCountForGetList(new AccountTypeCriteria()));

            Assert.True(AccountTypeDB.Delete(id));
            Assert.Null(AccountTypeDB.GetItem(id));
        }

        /// <summary>
        /// Two copies are read with the same concurrency id, and the first is saved, which leaves
        /// the second one behind.
        /// </summary>
        [Fact]
        public void StaleConcurrencyIdIsRefused()
        {
            int id = AccountTypeDB.Save(new AccountType { mName = "Liabilities" });
            AccountType first = AccountTypeDB.GetItem(id);
            AccountType second = AccountTypeDB.GetItem(id);

            first.mName = "Current liabilities";
            AccountTypeDB.Save(first);

            second.mName = "Other";
            // The second copy still holds the concurrency id read before the first save, so its
            // save must throw DBConcurrencyException and leave the first copy's name in the row.
            Assert.Throws<DBConcurrencyException>(() => AccountTypeDB.Save(second));
            Assert.Equal("Current liabilities", AccountTypeDB.GetItem(id).mName);
        }

        [Fact]
        public void SignInFindsTheSeededUserOnlyWithTheRightPassword()
        {
            // Both user name and password in the criteria must match for the seeded user to come
            // back, and a wrong password yields an empty list rather than an exception.
            Assert.Single(UserDB.GetList(new UserCriteria { mUserName = "admin", mPassword = "admin" }));
            Assert.Empty(UserDB.GetList(new UserCriteria { mUserName = "admin", mPassword = "wrong" }));
        }

        [Fact]
        public void VoucherLinesComeBackWithTheirHeaderOnly()
        {
            var voucher = new AccountsPayable { mUserFullName = "System Administrator" };
            // The zero-amount line is expected not to be stored, because the later assertion sees
            // only the 100 and 250 amounts.
            voucher.mAccountsPayableDetailsCollection = new AccountsPayableDetailsCollection
            {
                new AccountsPayableDetails { mAmount = 100, mRemarks = "freight" },
                new AccountsPayableDetails { mAmount = 250, mRemarks = "materials" },
                new AccountsPayableDetails { mAmount = 0, mRemarks = "skipped: zero amount" },
            };
            int id = AccountsPayableManager.Save(voucher);
            // A second voucher with its own line of amount 5 gives the header filter something to
            // exclude.
            AccountsPayableManager.Save(new AccountsPayable
            {
                mAccountsPayableDetailsCollection = new AccountsPayableDetailsCollection { new AccountsPayableDetails { mAmount = 5 } }
            });

            var lines = AccountsPayableDetailsManager.GetList(new AccountsPayableDetailsCriteria { mAccountsPayableId = id });
            // Amounts are sorted before comparing, so the test does not depend on the order in
            // which GetList returns lines.
            Assert.Equal(new[] { 100.0, 250.0 }, lines.Select(l => l.mAmount).OrderBy(a => a));
            Assert.All(lines, l => Assert.Equal(id, l.mAccountsPayableId));
        }

        [Fact]
        public void SaveWritesAuditRows()
        {
            var accountType = new AccountType { mName = "Equity", mRemarks = "owner", mUserFullName = "System Administrator" };
            int id = AccountTypeManager.Save(accountType);
            // The insert is expected to log exactly one audit row for the new id, with action 1
            // and the table_id of qaQt_AccountType.
            DataTable inserted = Rows("SELECT * FROM qaQt_Audit WHERE row_id = " + id);
            Assert.Equal(1, inserted.Rows.Count);
            Assert.Equal(1, inserted.Rows[0]["action"]);
            Assert.Equal((int)Tables.qaQt_AccountType, inserted.Rows[0]["table_id"]);

            AccountType stored = AccountTypeManager.GetItem(id);
            stored.mName = "Owner's equity";
            stored.mRemarks = "capital";
            stored.mUserFullName = "System Administrator";
            AccountTypeManager.Save(stored);

            // Audit rows of the update are keyed by field, and ToDictionary throws on a repeated
            // field, so each changed column must be logged once. Two entries mean only name and
            // remarks, whose values changed, are logged.
            var changes = Rows("SELECT * FROM qaQt_Audit WHERE row_id = " + id + " AND action = 2").Rows.Cast<DataRow>()
                .ToDictionary(r => (string)r["field"], r => (string)r["old_value"] + " -> " + (string)r["new_value"]);
            Assert.Equal(2, changes.Count);
            Assert.Equal("Equity -> Owner's equity", changes["name"]);
            Assert.Equal("owner -> capital", changes["remarks"]);
        }

        [Fact]
        public void PayeeLedgerLinkAuditNamesThePaymentVoucherColumn()
        {
            // Changing mPaymentVoucherId from 3 to 4 must give one update audit row naming
            // payment_voucher_id with old value 3 and new value 4, while the unchanged
            // ledger-details id 7 logs nothing.
            int id = PaymentVoucherPLDManager.Save(new PaymentVoucherPLD { mPaymentVoucherId = 3, mPayeeInformationLedgerDetailsId = 7, mUserFullName = "System Administrator" });
            PaymentVoucherPLD stored = PaymentVoucherPLDManager.GetItem(id);
            stored.mPaymentVoucherId = 4;
            stored.mUserFullName = "System Administrator";
            PaymentVoucherPLDManager.Save(stored);

            DataRow change = Rows("SELECT * FROM qaQt_Audit WHERE row_id = " + id + " AND action = 2").Rows.Cast<DataRow>().Single();
            Assert.Equal("payment_voucher_id", change["field"]);
            Assert.Equal("3 -> 4", (string)change["old_value"] + " -> " + (string)change["new_value"]);
        }

        [Fact]
        public void DeleteOfUnknownIdReturnsZeroAndWritesNoAudit()
        {
            // Id 4242 was never saved, so the manager's delete returns 0 and the audit table stays
            // empty, which also relies on it being empty at the start.
            Assert.Equal(0, AccountTypeManager.Delete(new AccountType { mId = 4242 }));
            Assert.Equal(0, Rows("SELECT * FROM qaQt_Audit").Rows.Count);
        }

        [Fact]
        public void CashReceiptVoucherNumberKeepsOnePrefixWhenSavedAgain()
        {
            // Saving mTrxNo "0001" is expected to store "CRV0001", and saving the read-back record
            // must keep that value rather than prefix it again to "CRVCRV0001".
            int id = CashReceiptVoucherDB.Save(new CashReceiptVoucher { mTrxNo = "0001" });
            CashReceiptVoucher stored = CashReceiptVoucherDB.GetItem(id);
            Assert.Equal("CRV0001", stored.mTrxNo);

            CashReceiptVoucherDB.Save(stored);
            Assert.Equal("CRV0001", CashReceiptVoucherDB.GetItem(id).mTrxNo);
        }

        [Fact]
        public void SearchesAndTheirCountsKeepToTheCriteria()
        {
            // Each block saves two rows that differ in the criteria field, then queries for one of
            // them. GetList must return that single row, and SelectCountForGetList must agree with
            // a count of 1. Here setup id 7 selects the Office Staff row and excludes setup 8.
            PaymentVoucherPayrollDB.Save(new PaymentVoucherPayroll { mPayrollSetupId = 7, mGroupPayrollId = 3, mGroupPayrollIdName = "Office Staff" });
            PaymentVoucherPayrollDB.Save(new PaymentVoucherPayroll { mPayrollSetupId = 8, mGroupPayrollId = 4, mGroupPayrollIdName = "Field Staff" });
            var payroll = new PaymentVoucherPayrollCriteria { mPayrollSetupId = 7 };
            Assert.Equal(("Office Staff", 1), (PaymentVoucherPayrollDB.GetList(payroll).Single().mGroupPayrollIdName, PaymentVoucherPayrollDB.SelectCountForGetList(payroll)));

            CashReceiptVoucherSIDB.Save(new CashReceiptVoucherSI { mCashReceiptVoucherId = 1, mReceivingId = 11, mSalesType = "cash" });
            CashReceiptVoucherSIDB.Save(new CashReceiptVoucherSI { mCashReceiptVoucherId = 2, mReceivingId = 12, mSalesType = "cash" });
            var invoiceLines = new CashReceiptVoucherSICriteria { mCashReceiptVoucherId = 1 };
            Assert.Equal((11, 1), (CashReceiptVoucherSIDB.GetList(invoiceLines).Single().mReceivingId, CashReceiptVoucherSIDB.SelectCountForGetList(invoiceLines)));

            AccountsReceivableSalesDB.Save(new AccountsReceivableSales { mAccountsReceivableId = 1, mReceivingId = 21 });
            AccountsReceivableSalesDB.Save(new AccountsReceivableSales { mAccountsReceivableId = 2, mReceivingId = 22 });
            var salesLines = new AccountsReceivableSalesCriteria { mAccountsReceivableId = 1 };
            Assert.Equal((21, 1), (AccountsReceivableSalesDB.GetList(salesLines).Single().mReceivingId, AccountsReceivableSalesDB.SelectCountForGetList(salesLines)));

            PettyCashVoucherCancelledDB.Save(new PettyCashVoucherCancelled { mReferenceId = 5, mEncodedBy = "admin" });
            PettyCashVoucherCancelledDB.Save(new PettyCashVoucherCancelled { mReferenceId = 6, mEncodedBy = "clerk" });
            var pettyCash = new PettyCashVoucherCancelledCriteria { mReferenceId = 5 };
            Assert.Equal(("admin", 1), (PettyCashVoucherCancelledDB.GetList(pettyCash).Single().mEncodedBy, PettyCashVoucherCancelledDB.SelectCountForGetList(pettyCash)));

            CashReceiptVoucherCancelledDB.Save(new CashReceiptVoucherCancelled { mReferenceId = 5, mEncodedBy = "admin" });
            CashReceiptVoucherCancelledDB.Save(new CashReceiptVoucherCancelled { mReferenceId = 6, mEncodedBy = "clerk" });
            // These criteria pick reference 6, the second row saved, so a filter that returned
            // whichever row came first would fail.
            var receipts = new CashReceiptVoucherCancelledCriteria { mReferenceId = 6 };
            Assert.Equal(("clerk", 1), (CashReceiptVoucherCancelledDB.GetList(receipts).Single().mEncodedBy, CashReceiptVoucherCancelledDB.SelectCountForGetList(receipts)));

            PayeeInformationDB.Save(new PayeeInformation { mName = "Santos Trading", mPayeeType = "S", mTinNo = "111" });
            PayeeInformationDB.Save(new PayeeInformation { mName = "Acme Trading", mPayeeType = "C", mTinNo = "222" });
            // Payee filtering is by mPayeeType, so "C" matches only the second payee, whose TIN is
            // 222.
            var payees = new PayeeInformationCriteria { mPayeeType = "C" };
            Assert.Equal(("222", 1), (PayeeInformationDB.GetList(payees).Single().mTinNo, PayeeInformationDB.SelectCountForGetList(payees)));
        }
    }
}
