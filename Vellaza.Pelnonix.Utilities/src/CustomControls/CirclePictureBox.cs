using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Utilities.CustomControls
{
    /// <summary>
    /// A picture box cut to the circle (ellipse) that fits its bounds.
    /// </summary>
    public class CirclePictureBox : PictureBox
    {
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(ClientRectangle);
                Region = new System.Drawing.Region(path);
            }
        }
    }
}
