using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs that a test's call opens, from a WinForms timer that ticks inside
    /// their modal loop: a file dialog gets FileName and its Save or Open button, and a message box
    /// is closed with its text kept in Messages.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };
        public readonly List<string> Messages = new List<string>();
        public string FileName;

        public Dialogs(string fileName = null)
        {
            FileName = fileName;
            timer.Tick += (s, e) => answer();
            timer.Start();
        }

        static IEnumerable<Control> all(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(all(c)));
        }

        void answer()
        {
            // Only the dialogs Windows Forms itself makes: a window of the program's is never one.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Assembly == typeof(Form).Assembly).ToList())
            {
                ComboBox name = all(form).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
                Button button = all(form).OfType<Button>().FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
                if (name != null && button != null)
                {
                    name.Text = FileName;
                    button.PerformClick();
                }
                else
                {
                    // Mono's message box keeps its text in a private field.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    form.Close();
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
