using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GRIB2AppTools.Tests
{
    /// <summary>Acts on the forms that a click opens (modal dialogs, message boxes), one step each, in order.</summary>
    sealed class FormDriver : IDisposable
    {
        readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
        readonly List<Timer> timers = new List<Timer>();
        readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
        readonly HashSet<Form> busy = new HashSet<Form>();
        /// <summary>
        /// One deadline for all steps: 120 s after the driver is made.
        /// </summary>
        readonly DateTime deadline = DateTime.Now.AddSeconds(120);
        /// <summary>The titles of the forms acted on (a message box's caption).</summary>
        public readonly List<string> Titles = new List<string>();

        /// <summary>A step has a timer of its own: a timer does not tick again while its step's click has not returned.</summary>
        public FormDriver Then(string formType, Action<Form> action)
        {
            steps.Enqueue(action);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only the head of the queue may act, so steps run in the order they were added.
                if (steps.Count == 0 || steps.Peek() != action) return;
                if (DateTime.Now > deadline)   // a step that never comes: end every dialog, the test fails on Done
                {
                    // Cancel ends each modal dialog; the steps left in the queue keep Done false.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray()) open.DialogResult = DialogResult.Cancel;
                    return;
                }
                // The most recently opened visible form of that type.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form == null || busy.Contains(form)) return;   // busy: a click on it has not returned yet
                if (!seen.ContainsKey(form)) seen[form] = DateTime.Now;
                if ((DateTime.Now - seen[form]).TotalSeconds < 0.5) return;   // let its Load end
                // Taken off the queue before the action runs, so the next step's timer can act on
                // dialogs that the action opens.
                steps.Dequeue();
                Titles.Add(form.Text);
                busy.Add(form);
                try { action(form); }
                finally { busy.Remove(form); }
            };
            timer.Start();
            timers.Add(timer);
            return this;
        }

        /// <summary>Answers the next message box.</summary>
        public FormDriver Answer(DialogResult answer)
        {
            return Then("MessageBoxForm", box => box.DialogResult = answer);
        }

        /// <summary>Types a path into the next file dialog (Mono's own) and presses its open/save button.</summary>
        public FormDriver File(string path)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            return Then("DialogForm", form =>
            {
                // These are private fields of Mono's WinForms. Where they are missing, GetField
                // gives null and the step throws.
                object dialog = form.GetType().GetField("owner", flags).GetValue(form);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
            });
        }

        public bool Done { get { return steps.Count == 0; } }

        /// <summary>
        /// Stops the timers; steps still queued never run.
        /// </summary>
        public void Dispose() { timers.ForEach(t => t.Dispose()); }

        public static T Field<T>(Form form, string name)
        {
            // Public or not, so designer fields of any access are found.
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(form);
        }
    }
}
