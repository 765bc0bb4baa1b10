using System.Drawing;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Utilities.CustomControls
{
    public enum ArrowDirection { Up, Down }

    /// <summary>
    /// A filled triangle across the control's width, pointing the given way: the pointer between
    /// the bell and its drop-down panel.
    /// </summary>
    public class ArrowLineControl : Control
    {
        private Color arrowColor = Color.DarkGray;
        private ArrowDirection arrowDirection = ArrowDirection.Down;

        public ArrowLineControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Color ArrowColor { get { return arrowColor; } set { arrowColor = value; Invalidate(); } }
        public ArrowDirection ArrowDirection { get { return arrowDirection; } set { arrowDirection = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int mid = Width / 2;
            Point[] points = arrowDirection == ArrowDirection.Down
                ? new[] { new Point(0, 0), new Point(Width - 1, 0), new Point(mid, Height - 1) }
                : new[] { new Point(0, Height - 1), new Point(Width - 1, Height - 1), new Point(mid, 0) };
            using (Brush brush = new SolidBrush(arrowColor)) e.Graphics.FillPolygon(brush, points);
        }
    }
}
