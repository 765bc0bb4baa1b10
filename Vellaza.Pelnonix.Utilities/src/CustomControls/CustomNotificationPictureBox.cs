using System.Drawing;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Utilities.CustomControls
{
    /// <summary>
    /// A picture box (the bell) with a red badge at its top right showing NotificationCount; no
    /// badge when the count is 0.
    /// </summary>
    public class CustomNotificationPictureBox : PictureBox
    {
        private int notificationCount;

        public int NotificationCount
        {
            get { return notificationCount; }
            set { notificationCount = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (notificationCount <= 0) return;

            string text = notificationCount > 99 ? "99+" : notificationCount.ToString();
            using (Font font = new Font("Arial", 7F, FontStyle.Bold))
            {
                SizeF size = pe.Graphics.MeasureString(text, font);
                int diameter = (int)System.Math.Max(size.Width, size.Height) + 2;
                Rectangle badge = new Rectangle(Width - diameter - 1, 0, diameter, diameter);
                pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                pe.Graphics.FillEllipse(Brushes.Red, badge);
                pe.Graphics.DrawString(text, font, Brushes.White, badge.X + (diameter - size.Width) / 2, badge.Y + (diameter - size.Height) / 2);
            }
        }
    }
}
