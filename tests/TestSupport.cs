using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Enterprise.Tests
{
    /// <summary>
    /// Helpers for running WinForms code in tests.
    /// </summary>
    internal static class TestSupport
    {
        /// <summary>
        /// The code reads CoreNameCreate\Name.config from the application folder, which under the
        /// test runner is the test host's folder: put the shipped file there, as an install would.
        /// </summary>
        public static void InstallNameConfig()
        {
            string target = Path.Combine(Application.StartupPath, "CoreNameCreate", "Name.config");
            if (File.Exists(target)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CoreNameCreate", "Name.config"), target);
        }

        /// <summary>
        /// Runs action, answering the modal window it opens (a dialog or a message box) with answer.
        /// Returns the texts of that window's fields, so a message box's text can be checked.
        /// </summary>
        public static string[] AnswerModal(Action action, Action<Form> answer)
        {
            string[] texts = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (modal == null) return;
                timer.Stop();
                texts = Texts(modal);
                answer(modal);
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// Closes the message box that action shows and returns its texts.
        /// </summary>
        public static string[] CloseMessageBox(Action action)
        {
            return AnswerModal(action, f => f.Close());
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static string[] Texts(Form form)
        {
            return form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form))
                .Concat(form.Controls.Cast<Control>().Select(c => c.Text)).Concat(new[] { form.Text }).ToArray();
        }
    }
}
