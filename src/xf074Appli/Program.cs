/*
 * Runs the main form as a single instance, guarded by a named system mutex. When
 * RestartApplication has set the restart flag, it starts the executable again after the message
 * loop ends.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace xf074Appli
{
    internal static class Program
    {
        public static void RestartApplication()
        {
            // The flag must be set before Exit, so that Main sees it once Application.Run returns.
            restarting = true;
            Application.Exit();
        }

        public static void CloseForm(Form_main form)
        {
            form.Close();
        }

        [STAThread]
        private static void Main()
        {
            String name = "ELECTRODE RESISTANCE MEASUREMENT SYSTEM";

            //Create and take the mutex.
            Mutex mutex = new Mutex(false, name);
            bool hasLock = false;

            try
            {
                // A zero timeout checks without blocking; an abandoned mutex, left by an instance
                // that ended while holding it, still counts as acquired.
                try { hasLock = mutex.WaitOne(0, false); }
                catch (AbandonedMutexException) { hasLock = true; }

                //Cancel if there were already mutexes created
                if (hasLock == false)
                {
                    MessageBox.Show("Application has been already started.");
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form_main());
            }
            finally
            {
                // ReleaseMutex throws unless this thread owns the mutex.
                if (hasLock)
                    mutex.ReleaseMutex();
                //otherwise, the mutex will be released when the process finishes
                mutex.Close();
            }

            // The restart comes after the mutex is released, so the new process can acquire it.
            if (restarting)
                System.Diagnostics.Process.Start(Application.ExecutablePath);
        }

        private static bool restarting = false;
    }
}
