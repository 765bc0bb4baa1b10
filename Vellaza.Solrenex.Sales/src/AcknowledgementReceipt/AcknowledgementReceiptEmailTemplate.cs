/*
 * Builds one HTML string from three sources: the receipt header looked up by id, its customer
 * looked up by the receipt's customer id, and the detail lines the caller passes in. The detail
 * lines become table rows, followed by a total of the amounts paid. Every text value taken from
 * data is HTML-encoded before it is inserted.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Sales.AcknowledgementReceipt
{
    // The HTML body of the e-mail that carries an acknowledgement receipt to its customer.
    public class AcknowledgementReceiptEmailTemplate
    {
        public int _mId { get; set; }

        public string GenerateAcknowledgementReceiptDetailEmail(int id, List<AcknowledgementReceiptDetail> items)
        {
            Vellaza.Solrenex.BusinessEntities.AcknowledgementReceipt ar = AcknowledgementReceiptManager.GetItem(id);
            // If no receipt is found, the customer lookup is skipped. The greeting then falls back
            // to "Customer", and the number and date print blank.
            Vellaza.Solrenex.BusinessEntities.Customer customer = ar == null ? null : CustomerManager.GetItem(ar.mCustomerId);
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><body>");
            sb.AppendFormat("<p>Dear {0},</p>\r\n", WebUtility.HtmlEncode(customer?.mName ?? "Customer"));
            sb.AppendFormat("<p>We acknowledge receipt of your payment. Acknowledgement Receipt No. <b>{0}</b> dated {1:MMMM d, yyyy}.</p>\r\n",
                WebUtility.HtmlEncode(ar?.mNumber), ar?.mDate);
            sb.Append("<table border=\"1\" cellpadding=\"4\" cellspacing=\"0\">");
            sb.Append("<tr><th>Service Invoice No.</th><th>Transaction No.</th><th>Invoice Amount</th><th>EWT</th><th>Amount Paid</th><th>Balance</th></tr>\r\n");
            decimal total = 0;
            // A null list is treated as empty, which gives just the header row and a total of
            // 0.00.
            foreach (AcknowledgementReceiptDetail d in items ?? new List<AcknowledgementReceiptDetail>())
            {
                sb.AppendFormat("<tr><td>{0}</td><td>{1}</td><td align=\"right\">{2:N2}</td><td align=\"right\">{3:N2}</td><td align=\"right\">{4:N2}</td><td align=\"right\">{5:N2}</td></tr>\r\n",
                    WebUtility.HtmlEncode(d.mServiceInvoiceNo), WebUtility.HtmlEncode(d.mTrxNo), d.mInvoiceAmount, d.mWithholdingTax, d.mAmountPaid, d.mBalance);
                total += d.mAmountPaid;
            }
            // Spans the first four columns so the total sits under Amount Paid. For example, lines
            // paying 1000 and 250.5 give 1,250.50.
            sb.AppendFormat("<tr><td colspan=\"4\"><b>Total Amount Paid</b></td><td align=\"right\"><b>{0:N2}</b></td><td></td></tr>\r\n", total);
            sb.Append("</table>\r\n");
            if (!string.IsNullOrEmpty(ar?.mNotes)) sb.AppendFormat("<p>{0}</p>\r\n", WebUtility.HtmlEncode(ar.mNotes));
            sb.Append("<p>Thank you.</p></body></html>");
            return sb.ToString();
        }
    }
}
