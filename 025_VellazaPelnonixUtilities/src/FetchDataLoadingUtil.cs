using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Utilities
{
    public static class FetchData_LoadingUtil
    {
        /// <summary>
        /// Returns at once. The form runs its own message loop on a separate thread while the work
        /// runs on a pool thread.
        /// </summary>
        public static void LoadDataWithLoadingForm(Action loadDataMethod)
        {
            var loadingForm = new LoadingGIFForm();

            Task.Factory.StartNew(() =>
            {
                loadingForm.Load += (s, e) =>
                {
                    Task.Run(() =>
                    {
                        try
                        {
                            loadDataMethod.Invoke();
                        }
                        finally
                        {
                            // This runs even if the work throws, and that exception never reaches
                            // the caller.
                            loadingForm.Invoke(new Action(() => loadingForm.Close()));
                        }
                    });
                };

                Application.Run(loadingForm);
            }, TaskCreationOptions.LongRunning);
        }
    }
}
