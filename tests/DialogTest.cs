using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using ConsoleHost;
using Microsoft.ConfigurationManagement.AdminConsole;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DashUI.Tests
{
    /// <summary>
    /// Drives dialogs as the console does, each test on its own copy of the stand-ins' data file.
    /// </summary>
    public abstract class DialogTest : IDisposable
    {
        protected readonly string DataPath = Path.GetTempFileName();

        protected DialogTest()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"), DataPath, true);
            Environment.SetEnvironmentVariable("DASH_STUB_DATA", DataPath);
            Environment.SetEnvironmentVariable("AMPS_INSTALL_DIR", Path.GetTempPath());
        }

        protected static JObject Data
        {
            get { return DataFile.Read(); }
        }

        protected static void EditData(Action<JObject> change)
        {
            DataFile.Change(data => { change(data); return true; });
        }

        protected static T Open<T>(params string[] properties) where T : SmsCustomDialog, new()
        {
            return Open<T>(dialog => { }, properties);
        }

        /// <summary>As the console opens it, with a step on the dialog before it is shown.</summary>
        protected static T Open<T>(Action<T> beforeShow, params string[] properties) where T : SmsCustomDialog, new()
        {
            T dialog = new T();
            beforeShow(dialog);
            dialog.Initialize(typeof(T).Assembly, new SmsFormData(), Program.CreatePageData(properties));
            dialog.Show();
            return dialog;
        }

        /// <summary>Whether the button becomes enabled from now on.</summary>
        protected static Func<bool> EverEnabled(Button button)
        {
            bool enabled = false;
            button.EnabledChanged += delegate { enabled |= button.Enabled; };
            return () => enabled;
        }

        /// <summary>Pumps the dialog's messages until the condition holds.</summary>
        protected static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Once a form of type T shows (a modal one included), acts on it from its message loop.</summary>
        protected static void WhenShown<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        protected static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            File.Delete(DataPath);
        }
    }
}
