using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace xf074Appli.Tests
{
    /// <summary>
    /// Runs a test body on a UI thread with a message loop, and answers every message box that
    /// the program shows, recording its text.
    /// </summary>
    public sealed class UiRunner
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<DialogResult> answers = new Queue<DialogResult>();

        /// <summary>The answer for the next message box (OK when none is queued).</summary>
        public void Answer(DialogResult result)
        {
            lock (answers) answers.Enqueue(result);
        }

        public static void Run(Func<UiRunner, Task> body, int timeoutMs = 60000)
        {
            var runner = new UiRunner();
            Exception error = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => runner.AnswerMessageBoxes();
                timer.Start();
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                var context = new ApplicationContext();
                SynchronizationContext.Current.Post(async _ =>
                {
                    try { await body(runner); }
                    catch (Exception ex) { error = ex; }
                    finally
                    {
                        foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                        {
                            f.Close();
                        }
                        context.ExitThread();
                    }
                }, null);
                Application.Run(context);
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(timeoutMs))
            {
                throw new TimeoutException("UI test did not finish; messages: " + string.Join(" | ", runner.Messages));
            }
            if (error != null)
            {
                throw new Exception(error.Message + "; messages: " + string.Join(" | ", runner.Messages), error);
            }
        }

        /// <summary>Waits until the condition holds, keeping the message loop running.</summary>
        public static async Task Until(Func<bool> condition, int timeoutMs = 20000)
        {
            var start = DateTime.Now;
            while (!condition())
            {
                if ((DateTime.Now - start).TotalMilliseconds > timeoutMs)
                {
                    throw new TimeoutException("condition not met");
                }
                await Task.Delay(50);
            }
        }

        private void AnswerMessageBoxes()
        {
            foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
            {
                if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add((string)field.GetValue(f));
                DialogResult answer = DialogResult.OK;
                lock (answers) if (answers.Count > 0) answer = answers.Dequeue();
                f.DialogResult = answer;
            }
        }
    }

    internal static class FormCollectionExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }
}
