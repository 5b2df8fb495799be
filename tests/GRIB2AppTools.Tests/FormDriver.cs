using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GRIB2AppTools.Tests
{
    /// <summary>Acts on the forms that a click opens (modal dialogs, message boxes), one step each, in order.</summary>
    sealed class FormDriver : IDisposable
    {
        readonly Queue<KeyValuePair<string, Action<Form>>> steps = new Queue<KeyValuePair<string, Action<Form>>>();
        readonly Timer timer = new Timer { Interval = 100 };
        readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
        /// <summary>The titles of the forms acted on (a message box's caption).</summary>
        public readonly List<string> Titles = new List<string>();

        public FormDriver()
        {
            timer.Tick += (s, e) =>
            {
                if (steps.Count == 0) return;
                var step = steps.Peek();
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == step.Key && f.Visible);
                if (form == null) return;
                if (!seen.ContainsKey(form)) seen[form] = DateTime.Now;
                if ((DateTime.Now - seen[form]).TotalSeconds < 0.5) return;   // let its Load end
                steps.Dequeue();
                Titles.Add(form.Text);
                step.Value(form);   // may open the next modal form: the timer goes on ticking inside it
            };
            timer.Start();
        }

        public FormDriver Then(string formType, Action<Form> action)
        {
            steps.Enqueue(new KeyValuePair<string, Action<Form>>(formType, action));
            return this;
        }

        /// <summary>Answers the next message box.</summary>
        public FormDriver Answer(DialogResult answer)
        {
            return Then("MessageBoxForm", box => box.DialogResult = answer);
        }

        public bool Done { get { return steps.Count == 0; } }

        public void Dispose() { timer.Dispose(); }

        public static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(form);
        }
    }
}
