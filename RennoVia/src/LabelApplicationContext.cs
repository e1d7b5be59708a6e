/*
 * Shows a splash form on its own UI thread while the main label frame is built on the calling
 * thread, then closes the splash and hands the frame to this context as its main form. If a
 * culture is registered, both threads get it as their UI culture before any form is built. The
 * startupForm field is written by the splash thread and polled by the constructor, which waits
 * until that form is created or its thread has ended, then closes it across threads.
 */
using Fennerel.Safety;
using Fennerel.WorkLayers.Label;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace RennoVia
{
    public class LabelApplicationContext : ApplicationContext
    {
        private StartupForm startupForm = null;
        /// <summary>
        /// Lets Close be marshalled through Invoke onto the splash thread, which owns the form's
        /// handle.
        /// </summary>
        private delegate void CloseFormMethod();//无参委托

        public LabelApplicationContext()
        {
            LabelFrame labelFrame = null;
            try
            {
                Thread startupFormThread = new Thread(new ThreadStart(StartupFormThread));
                if (!string.IsNullOrEmpty(LabelInitialize.Register.Culture))
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(LabelInitialize.Register.Culture);
                    startupFormThread.CurrentUICulture = new CultureInfo(LabelInitialize.Register.Culture);
                }
                startupFormThread.Start();
                labelFrame = new LabelFrame();
                // The frame may be built before the splash is shown; wait for the splash (or for
                // its thread to end) so that the close below always reaches it.
                while (startupFormThread.IsAlive && (startupForm == null || !startupForm.Created))
                    Thread.Sleep(10);
            }
            finally
            {
                try
                {
                    // Each check guards the close: a form not yet created, without a handle or
                    // already disposed is left alone.
                    if (startupForm != null && startupForm.Created && startupForm.IsHandleCreated && !startupForm.IsDisposed)
                    {
                        if (startupForm.InvokeRequired)
                        {
                            // Invoke blocks until the splash thread has run Close, and closing the
                            // form given to Application.Run ends that thread's message loop.
                            startupForm.Invoke(new CloseFormMethod(startupForm.Close));
                        }
                        else
                        {
                            startupForm.Close();
                        }
                    }
                }
                catch
                {
                }
                if (labelFrame != null)
                {
                    // Setting MainForm makes the context end the application's message loop when
                    // the frame closes.
                    this.MainForm = labelFrame;
                    // Turning TopMost on and straight off raises the frame above other windows
                    // without keeping it pinned there.
                    labelFrame.TopMost = true;
                    labelFrame.TopMost = false;
                }
            }
        }

        private void StartupFormThread()
        {
            if (!string.IsNullOrEmpty(LabelInitialize.Register.Culture))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(LabelInitialize.Register.Culture);
            }
            startupForm = new StartupForm();
            Application.Run(startupForm);
        }
    }
}
