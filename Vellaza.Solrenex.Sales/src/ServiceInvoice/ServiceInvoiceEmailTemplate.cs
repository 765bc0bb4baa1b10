using System.Net;
using System.Text;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Sales.ServiceInvoice
{
    // The HTML body of the e-mail that carries a service invoice to its customer.
    public class ServiceInvoiceEmailTemplate
    {
        public int _mId { get; set; }

        public string GenerateServiceInvoiceDetailEmail(int id, ServiceInvoiceDetailCollection items)
        {
            Vellaza.Solrenex.BusinessEntities.ServiceInvoice si = ServiceInvoiceManager.GetItem(id);
            // When no invoice is found, customer stays null, the greeting falls back to
            // "Customer", and the number and date below come out empty.
            Vellaza.Solrenex.BusinessEntities.Customer customer = si == null ? null : CustomerManager.GetItem(si.mCustomerId);
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><body>");
            sb.AppendFormat("<p>Dear {0},</p>\r\n", WebUtility.HtmlEncode(customer?.mName ?? "Customer"));
            sb.AppendFormat("<p>Please find our Service Invoice No. <b>{0}</b> dated {1:MMMM d, yyyy}{2}.</p>\r\n", WebUtility.HtmlEncode(si?.mNumber), si?.mDate,
                string.IsNullOrEmpty(si?.mProjectTitle) ? "" : " for " + WebUtility.HtmlEncode(si.mProjectTitle));
            sb.Append("<table border=\"1\" cellpadding=\"4\" cellspacing=\"0\">");
            sb.Append("<tr><th>WAC No.</th><th>Description</th><th>Period</th><th>Gross Amount</th><th>VAT</th><th>Retention</th><th>EWT</th><th>Net Amount</th></tr>\r\n");
            // Only net amounts are summed: rows netting 1,000.00 and 500.50 give 1,500.50,
            // whatever their VAT, retention or EWT.
            decimal total = 0;
            // A null collection still yields the header row and a 0.00 total.
            if (items != null)
                foreach (ServiceInvoiceDetail d in items)
                {
                    sb.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td align=\"right\">{3:N2}</td><td align=\"right\">{4:N2}</td><td align=\"right\">{5:N2}</td><td align=\"right\">{6:N2}</td><td align=\"right\">{7:N2}</td></tr>\r\n",
                        WebUtility.HtmlEncode(d.mWacNumber), WebUtility.HtmlEncode(d.mAccomplishmentDescription), WebUtility.HtmlEncode(d.mAccomplishmentPeriod),
                        d.mGrossAmount, d.mVat, d.mRetention, d.mEwt, d.mNetAmount);
                    total += d.mNetAmount;
                }
            // The label spans the first seven columns so the total sits under Net Amount.
            sb.AppendFormat("<tr><td colspan=\"7\"><b>Total Amount Due</b></td><td align=\"right\"><b>{0:N2}</b></td></tr>\r\n", total);
            sb.Append("</table>\r\n");
            if (!string.IsNullOrEmpty(si?.mPaymentTerms)) sb.AppendFormat("<p>Payment terms: {0}</p>\r\n", WebUtility.HtmlEncode(si.mPaymentTerms));
            if (!string.IsNullOrEmpty(si?.mNotes)) sb.AppendFormat("<p>{0}</p>\r\n", WebUtility.HtmlEncode(si.mNotes));
            sb.Append("<p>Thank you.</p></body></html>");
            return sb.ToString();
        }
    }
}
