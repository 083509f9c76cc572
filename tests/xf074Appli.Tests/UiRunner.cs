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
                // Application.Exit (the program's restart) ends a message loop; the next test needs one.
                // Mono's Application.Run uninstalls the Windows Forms synchronization context when
                // its loop ends and the next Run puts a plain one in its place, whose awaits resume on
                // the thread pool; so the runner's context is put back before each loop.
                while (true)
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                    Application.Run();
                }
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

        /// <summary>Waits until a form of type T is shown (a modal one started by a posted click).</summary>
        public static async Task<T> WaitForm<T>(Func<T, bool> match = null) where T : Form
        {
            T form = null;
            await Until(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)))) != null);
            return form;
        }

        /// <summary>Waits for an open or save file dialog and chooses the given file in it.</summary>
        public static async Task ChooseFile(string path)
        {
            var form = await WaitForm<Form>(f => f.GetType().FullName.Contains("DialogForm"));
            object dialog = Field<object>(form, "owner");
            Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
            Field<Button>(dialog, "openSaveButton").PerformClick();
        }

        /// <summary>Runs an action on the UI thread after the current step (for clicks that open a modal form).</summary>
        public static void Post(Action action)
        {
            context.Post(_ => action(), null);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); ; t = t.BaseType)
            {
                var field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(owner);
            }
        }

        /// <summary>Raises a control's event as Windows Forms does, through its protected On* method.</summary>
        public static void Raise(Control control, string onMethod, EventArgs e)
        {
            typeof(Control).GetMethod(onMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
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
