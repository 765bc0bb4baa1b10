using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Sales
{
    // Preview of the e-mail a document is sent with: the body its template builds, as text.
    public class MailViewer : Form
    {
        private TextBox Bodytextbox;
        private Button Closebutton;

        public int _mId { get; set; }
        public IList items { get; set; }
        public decimal amount { get; set; }
        public ServiceInvoiceDetailCollection si_items { get; set; }

        public MailViewer()
        {
            Bodytextbox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new System.Drawing.Font("Courier New", 9F) };
            Closebutton = new Button { Text = "Close", Dock = DockStyle.Bottom, Height = 28 };
            Closebutton.Click += (s, e) => Close();
            Controls.Add(Bodytextbox);
            Controls.Add(Closebutton);
            ClientSize = new System.Drawing.Size(760, 460);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Mail Viewer";
            Load += MailViewer_Load;
        }

        public string mBody { get; private set; }

        private void MailViewer_Load(object sender, EventArgs e)
        {
            mBody = BuildBody();
            Bodytextbox.Text = ToText(mBody);
        }

        private string BuildBody()
        {
            if (si_items != null)
                return new ServiceInvoice.ServiceInvoiceEmailTemplate { _mId = _mId }.GenerateServiceInvoiceDetailEmail(_mId, si_items);
            if (items is List<AcknowledgementReceiptDetail> arItems)
                return new AcknowledgementReceipt.AcknowledgementReceiptEmailTemplate { _mId = _mId }.GenerateAcknowledgementReceiptDetailEmail(_mId, arItems);
            if (items is List<SalesQuotationDetail> sqItems)
            {
                Vellaza.Solrenex.BusinessEntities.SalesQuotation quotation = SalesQuotationManager.GetItem(_mId);
                return new Quotation.QuotationEmailTemplate { _mId = _mId }.GenerateQuotationEmail(quotation?.mNumber, amount, quotation?.mNotes, sqItems);
            }
            return string.Empty;
        }

        private static string ToText(string html)
        {
            string text = Regex.Replace(html, @"</tr>|</p>|<br\s*/?>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</t[dh]>", "\t", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", string.Empty);
            return WebUtility.HtmlDecode(text);
        }
    }
}
