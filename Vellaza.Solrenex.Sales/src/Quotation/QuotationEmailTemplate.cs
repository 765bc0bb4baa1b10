using System.Collections.Generic;
using System.Net;
using System.Text;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Sales.Quotation
{
    // The HTML body of the e-mail that carries a quotation to its customer.
    public class QuotationEmailTemplate
    {
        public int _mId { get; set; }

        public string GenerateQuotationEmail(string number, decimal totalAmount, string notes, List<SalesQuotationDetail> items)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><body>");
            sb.Append("<p>Good day,</p>\r\n");
            sb.AppendFormat("<p>Please find our Quotation No. <b>{0}</b> below.</p>\r\n", WebUtility.HtmlEncode(number));
            sb.Append("<table border=\"1\" cellpadding=\"4\" cellspacing=\"0\">");
            sb.Append("<tr><th>Product</th><th>Quantity</th><th>Price</th><th>Discount</th><th>Amount</th></tr>\r\n");
            foreach (SalesQuotationDetail d in items ?? new List<SalesQuotationDetail>())
            {
                sb.AppendFormat("<tr><td>{0}</td><td align=\"right\">{1:N2}</td><td align=\"right\">{2:N2}</td><td align=\"right\">{3:N2}</td><td align=\"right\">{4:N2}</td></tr>\r\n",
                    WebUtility.HtmlEncode(d.mProductName), d.mQuantity, d.mPrice, d.mDiscount, d.mQuantity * d.mPrice - d.mDiscount);
            }
            sb.AppendFormat("<tr><td colspan=\"4\"><b>Total Amount</b></td><td align=\"right\"><b>{0:N2}</b></td></tr>\r\n", totalAmount);
            sb.Append("</table>\r\n");
            if (!string.IsNullOrEmpty(notes)) sb.AppendFormat("<p>{0}</p>\r\n", WebUtility.HtmlEncode(notes));
            sb.Append("<p>Thank you.</p></body></html>");
            return sb.ToString();
        }
    }
}
