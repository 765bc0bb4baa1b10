using System;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Utilities
{
    public static class FetchData_LoadingUtil
    {
        /// <summary>
        /// Shows the loading window while the work runs on the caller's thread, and closes it after.
        /// Mono's WinForms crashes now and then when a second thread runs a message loop of its own,
        /// so the window is not given one. As before, an exception of the work never reaches the caller.
        /// </summary>
        public static void LoadDataWithLoadingForm(Action loadDataMethod)
        {
            var loadingForm = new LoadingGIFForm();
            loadingForm.Show();
            loadingForm.Update();
            try
            {
                loadDataMethod.Invoke();
            }
            catch (Exception)
            {
            }
            finally
            {
                loadingForm.Close();
            }
        }
    }
}
