/*
 * A user control with Save and Cancel buttons side by side. Each click raises its event with this
 * control as sender and empty arguments, so the hosting form does the saving or cancelling. With
 * no handler attached, a click does nothing.
 */
using System;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Controls
{
    /// <summary>
    /// The Save and Cancel buttons of an edit panel; each raises its event for the form.
    /// </summary>
    public class ICRUDButton : UserControl
    {
        public event EventHandler _SaveRecord;
        public event EventHandler _CancelTransaction;

        public ICRUDButton()
        {
            Button save = new Button { Text = "Save", Location = new System.Drawing.Point(3, 3), Size = new System.Drawing.Size(75, 23) };
            Button cancel = new Button { Text = "Cancel", Location = new System.Drawing.Point(84, 3), Size = new System.Drawing.Size(75, 23) };
            save.Click += (s, e) => _SaveRecord?.Invoke(this, EventArgs.Empty);
            cancel.Click += (s, e) => _CancelTransaction?.Invoke(this, EventArgs.Empty);
            this.Controls.Add(save);
            this.Controls.Add(cancel);
            // 162 by 29 leaves a 3-pixel margin around both buttons: the second 75-pixel button
            // ends at 84 + 75 = 159, and 159 + 3 = 162.
            this.Size = new System.Drawing.Size(162, 29);
        }
    }
}
