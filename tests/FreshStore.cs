using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Vellaza.Tests
{
    /// <summary>
    /// Each test starts on its own store: a new DataDirectory, so the stand-in's file starts from its seed.
    /// </summary>
    public abstract class FreshStore : IDisposable
    {
        protected FreshStore()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(Path.GetTempPath(), "vellaza-tests", Guid.NewGuid().ToString("N")));
        }

        /// <summary>The windows a test leaves open are disposed, so that few are left when Mono shuts down.</summary>
        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }

        /// <summary>
        /// Runs an action that shows message boxes (the Solrenex managers confirm each save with
        /// one), closing every window it opens.
        /// </summary>
        protected static T ClosingDialogs<T>(Func<T> action)
        {
            T result = default(T);
            Driving(() => result = action(), dialog => dialog.Close());
            return result;
        }

        /// <summary>Answering with Yes (or OK where a box has no Yes).</summary>
        protected static List<string> Answering(Action action, Action<Form> onDialog = null)
        {
            return Answering(null, action, onDialog);
        }

        /// <summary>
        /// Runs an action, answering each modal window it opens: a message box with the button named
        /// (closed when it has none) and its text kept, any other window handed to onDialog (closed
        /// when there is none). A loading window is left to its work. The texts come back in order.
        /// </summary>
        protected static List<string> Answering(string button, Action action, Action<Form> onDialog = null)
        {
            var texts = new List<string>();
            Driving(action, dialog =>
            {
                if (dialog.GetType().DeclaringType != typeof(MessageBox))
                {
                    if (onDialog != null) onDialog(dialog); else dialog.Close();
                    return;
                }
                texts.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                List<Button> buttons = dialog.Controls.OfType<Button>().ToList();
                Button answer = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == (button ?? "Yes"))
                    ?? (button == null ? buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "OK") : null);
                if (answer != null) answer.PerformClick(); else dialog.Close();
            });
            return texts;
        }

        /// <summary>
        /// Runs an action on this thread with a WinForms timer on it: the timer ticks inside the
        /// modal loops the action starts, so every window is looked at and answered on its own
        /// thread. Each modal window opened is handed once to answer, through the message queue so
        /// that a window the answer opens in turn is answered too. A failed answer closes its
        /// window and is thrown when the action is over.
        /// </summary>
        private static void Driving(Action action, Action<Form> answer)
        {
            var handled = new Dictionary<Form, DateTime>();
            var loading = new HashSet<Form>();
            Exception failure = null;
            var waker = new Control();
            IntPtr handle = waker.Handle;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                List<Form> open;
                // (a window of another thread may come or go meanwhile: then look again next tick)
                try { open = Application.OpenForms.Cast<Form>().ToList(); }
                catch (Exception) { return; }
                foreach (Form form in handled.Keys.ToList())
                    if (form.IsDisposed || !form.Visible) handled.Remove(form);
                    else if (DateTime.Now - handled[form] > TimeSpan.FromSeconds(20))
                    {
                        // an answer that leaves its window open fails the test instead of hanging it
                        if (failure == null) failure = new TimeoutException("\"" + form.Text + "\" (" + form.GetType().Name + ") stayed open after its answer.");
                        handled[form] = DateTime.MaxValue;
                        form.BeginInvoke(new Action(form.Close));
                    }
                foreach (Form form in open)
                {
                    if (!form.IsHandleCreated || !form.Visible || !form.Modal || IsLoading(form) || handled.ContainsKey(form)) continue;
                    handled.Add(form, DateTime.Now);
                    loading.UnionWith(open.Where(f => IsLoading(f) && f.Visible));
                    form.BeginInvoke(new Action(() =>
                    {
                        if (form.IsDisposed || !form.Visible) return;
                        try { answer(form); }
                        catch (Exception ex)
                        {
                            if (failure == null) failure = ex;
                            form.Close();
                        }
                    }));
                }
                // A loading window whose work ended with a message box loses, under Mono, the close
                // that its work sends while the box is up: it is closed again once the box is gone.
                if (!open.Any(handled.ContainsKey))
                    foreach (Form form in loading.Where(f => !f.IsDisposed && f.Visible))
                        form.BeginInvoke(new Action(form.Close));
                // a message now and then, so that a modal loop notices that its window closed
                waker.BeginInvoke(new Action(() => { }));
            };
            timer.Start();
            try { action(); }
            finally
            {
                timer.Dispose();
                waker.Dispose();
            }
            if (failure != null) throw new InvalidOperationException("A dialog could not be answered.", failure);
        }

        private static bool IsLoading(Form form)
        {
            return form.Name == "LoadingGIFForm";
        }

        /// <summary>Rows of a table, read through the program's own Pelnonix connection.</summary>
        protected static DataTable Rows(string sql)
        {
            using (DbCommand command = Pelnonix.Dal.AppConfiguration.CreateCommand())
            {
                command.CommandText = sql;
                command.Connection.Open();
                var table = new DataTable();
                table.Load(command.ExecuteReader());
                command.Connection.Close();
                return table;
            }
        }
    }
}
