using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace xf074Appli.Tests
{
    /// <summary>
    /// Runs test bodies on one UI thread with a message loop (Mono's Windows Forms keeps to the
    /// thread that started it), and answers every message box the program shows, recording its
    /// text.
    /// </summary>
    public sealed class UiRunner
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<DialogResult> answers = new Queue<DialogResult>();

        private static UiRunner current;
        private static SynchronizationContext context;

        /// <summary>The answer for the next message box (OK when none is queued).</summary>
        public void Answer(DialogResult result)
        {
            answers.Enqueue(result);
        }

        public static void Run(Func<UiRunner, Task> body, int timeoutMs = 120000)
        {
            Start();
            var runner = new UiRunner();
            Exception error = null;
            var done = new ManualResetEventSlim();
            context.Post(async _ =>
            {
                current = runner;
                try { await body(runner); }
                catch (Exception ex) { error = ex; }
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    f.Close();
                    f.Dispose();
                }
                done.Set();
            }, null);
            if (!done.Wait(timeoutMs))
            {
                throw new TimeoutException("UI test did not finish; messages: " + string.Join(" | ", runner.Messages));
            }
            if (error != null)
            {
                throw new Exception(error.Message + "; messages: " + string.Join(" | ", runner.Messages), error);
            }
        }

        private static void Start()
        {
            if (context != null) return;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => current?.AnswerMessageBoxes();
                timer.Start();
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                context = SynchronizationContext.Current;
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
        }

        /// <summary>Waits until the condition holds, keeping the message loop running.</summary>
        public static async Task Until(Func<bool> condition, int timeoutMs = 30000)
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
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name != "MessageBoxForm" || !f.Visible || f.DialogResult != DialogResult.None) continue;
                var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add((string)field.GetValue(f));
                f.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
            }
        }
    }
}
