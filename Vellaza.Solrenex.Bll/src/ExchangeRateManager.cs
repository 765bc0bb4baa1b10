/*
 * Serves exchange rates to callers and data-bound controls, and writes an audit trail for each
 * change. Every list overload funnels into one GetList, which loads all rows matching the criteria
 * from ExchangeRateDB and then sorts and pages them in memory with the nested comparer. Save and
 * Delete write through ExchangeRateDB and then write audit rows. An update is audited by diffing
 * against the stored row before it is overwritten, and an insert is audited only once the new id
 * is known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Bll
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;
	/// <summary>
	/// A static controller class to manage exchange rates.
	/// </summary>
	[DataObject]
	public static class ExchangeRateManager
	{
		#region Select Methods

		/// <summary>
		/// Flagged as the default Select method. It passes -1 for both paging arguments, which the
		/// main overload reads as no paging.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static ExchangeRateCollection GetList()
		{
			ExchangeRateCriteria exchangerateCriteria = new Vellaza.Solrenex.BusinessEntities.ExchangeRateCriteria();
			return GetList(exchangerateCriteria, String.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ExchangeRateCollection GetList(string sortExpression)
		{
			ExchangeRateCriteria exchangerateCriteria = new ExchangeRateCriteria();
			return GetList(exchangerateCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ExchangeRateCollection GetList(int startRowIndex, int maximumRows)
		{
			ExchangeRateCriteria exchangerateCriteria = new ExchangeRateCriteria();
			return GetList(exchangerateCriteria, String.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ExchangeRateCollection GetList(ExchangeRateCriteria exchangerateCriteria)
		{
			return GetList(exchangerateCriteria, String.Empty, -1, -1);
		}

		#region Heavy stuff.

		/// <summary>
		/// Paging runs after the full fetch and sort, so every matching row is loaded each time.
		/// For example, startRowIndex 20 and maximumRows 10 keep items 20 to 29 of the sorted list.
		/// Any negative start or non-positive maximum returns the whole collection.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ExchangeRateCollection GetList(ExchangeRateCriteria exchangerateCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			ExchangeRateCollection exchangerate = ExchangeRateDB.GetList(exchangerateCriteria);

			if (!String.IsNullOrEmpty(sortExpression))
			{
				exchangerate.Sort(new ExchangeRateComparer(sortExpression));
			}
			if (startRowIndex >= 0 && maximumRows > 0)
				return new ExchangeRateCollection(exchangerate.Skip(startRowIndex).Take(maximumRows).ToList());
			else
				return exchangerate;
		}

		#endregion

		/// <summary>
		/// Counts matching rows in the database without paging, giving the total that goes
		/// alongside a paged GetList.
		/// </summary>
		public static int SelectCountForGetList(ExchangeRateCriteria exchangerateCriteria)
		{
			return ExchangeRateDB.SelectCountForGetList(exchangerateCriteria);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ExchangeRate GetItem(int id)
		{
			return ExchangeRateDB.GetItem(id);
		}

		#endregion

		#region Update And Delete Methods

		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(ExchangeRate myExchangeRate)
		{
			if (!myExchangeRate.Validate())
			{
				throw new InvalidSaveOperationException("Can't save an invalid exchangerate. Please make sure Validate() returns true before you call Save.");
			}
			// The suppressed scope runs the audit and the save outside any ambient transaction of
			// the caller.
			using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
			{
				// An existing row (nonzero mId) is audited before the save, because AuditUpdate
				// reads the stored copy to diff against, and after the save that copy would
				// already match.
				if (myExchangeRate.mId != 0) AuditUpdate(myExchangeRate);
				int id = ExchangeRateDB.Save(myExchangeRate);
				// mId still holds the pre-save value here, so only a new row gets an insert audit,
				// carrying the id the database just assigned.
				if (myExchangeRate.mId == 0) AuditInsert(myExchangeRate, id);
				myExchangeRate.mId = id;
				transactionScope.Complete();
				return id;
			}
		}

		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(ExchangeRate myExchangeRate)
		{
			// Audits and returns the id only when the database reports a deletion; otherwise it
			// returns 0 and writes no audit row.
			if (ExchangeRateDB.Delete(myExchangeRate.mId))
			{
				AuditDelete(myExchangeRate);
				return myExchangeRate.mId;
			}
			else return 0;
		}

		#endregion

		#region Audit

		private static void AuditInsert(ExchangeRate myExchangeRate, int id)
		{
			Audit myAudit = new Audit();
			myAudit.mUserId = myExchangeRate.mUserId;
			myAudit.mTableId = (short)EnumTable.ExchangeRate;
			myAudit.mRowId = id;
			myAudit.mActionId = (byte)EnumAction.INSERT;
			AuditDB.Save(myAudit);
		}

		private static void AuditDelete(ExchangeRate myExchangeRate)
		{
			Audit myAudit = new Audit();
			myAudit.mUserId = myExchangeRate.mUserId;
			myAudit.mTableId = (short)EnumTable.ExchangeRate;
			myAudit.mRowId = myExchangeRate.mId;
			myAudit.mActionId = (byte)EnumAction.DELETE;
			AuditDB.Save(myAudit);
		}

		/// <summary>
		/// Builds per-field audit items from the incoming object and the stored one. A null
		/// collection means nothing is saved.
		/// </summary>
		private static void AuditUpdate(ExchangeRate myExchangeRate)
		{
			ExchangeRate auditexchangerate = GetItem(myExchangeRate.mId);
			AuditCollection myAuditCollection = Vellaza.Solrenex.Audit.ExchangeRateAudit.Audit(myExchangeRate, auditexchangerate);
			if (myAuditCollection != null)
			{
				foreach (Audit item in myAuditCollection)
				{
					AuditManager.AuditSave(false, item);
				}
			}
		}

		#endregion

		#region Comparer

		private class ExchangeRateComparer : IComparer<ExchangeRate>
		{
			private string _sortColumn;
			private bool _reverse;

			/// <summary>
			/// Parses, for example, "Field desc" into column "Field" with _reverse true. The five
			/// characters stripped are the " desc" suffix, matched without regard to case.
			/// </summary>
			public ExchangeRateComparer(string sortExpression)
			{
				if (String.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

				if (_reverse)
				{
					_sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
				}
				else
				{
					_sortColumn = sortExpression;
				}
			}

			public int Compare(ExchangeRate x, ExchangeRate y)
			{
				int result = 0;

				// Only FIELD is recognised, and it orders by mRemarks ignoring case. Any other
				// column leaves result at 0, so all pairs compare equal.
				switch (_sortColumn.ToUpperInvariant())
				{
					case "FIELD":
						result = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
						break;
				}
				int reverseModifier = 1;
				if (_reverse)
				{
					reverseModifier = -1;
				}
				return result * reverseModifier;
			}
		}
		#endregion

	}
}
