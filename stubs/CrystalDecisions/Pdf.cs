// Part of the Crystal Reports stand-in (written from this repository's callers only): a minimal hand-written
// PDF of text lines, in Courier, 50 lines to a Letter page. Characters past Latin-1 print as '?'.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CrystalDecisions.CrystalReports.Engine
{
    internal static class Pdf
    {
        private const int PageLines = 50;

        /// <summary>
        /// Unlike Crystal's PDF export, which renders the report layout, this writes only plain
        /// text lines, and an empty list still gives one blank page.
        /// </summary>
        internal static byte[] Write(List<string> text)
        {
            int pages = Math.Max(1, (text.Count + PageLines - 1) / PageLines);
            var pdf = new MemoryStream();
            var offsets = new List<long>();
            void Put(string s) { foreach (char c in s) pdf.WriteByte(c < 256 ? (byte)c : (byte)'?'); }
            void Obj(string body) { offsets.Add(pdf.Position); Put(offsets.Count + " 0 obj\n" + body + "\nendobj\n"); }

            Put("%PDF-1.4\n");
            Obj("<< /Type /Catalog /Pages 2 0 R >>");
            Obj("<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pages).Select(p => (4 + 2 * p) + " 0 R")) + "] /Count " + pages + " >>");
            Obj("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            for (int p = 0; p < pages; p++)
            {
                var content = new StringBuilder("BT /F1 9 Tf 14 TL 40 760 Td\n");
                foreach (string line in text.Skip(p * PageLines).Take(PageLines))
                {
                    content.Append('(');
                    foreach (char c in line) content.Append(c == '\\' || c == '(' || c == ')' ? "\\" + c : c < ' ' ? " " : c.ToString());
                    content.Append(") '\n");
                }
                content.Append("ET");
                Obj("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
                Obj("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }
            long xref = pdf.Position;
            Put("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long o in offsets) Put(o.ToString("D10") + " 00000 n \n");
            Put("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToArray();
        }
    }
}
