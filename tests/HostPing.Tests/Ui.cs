using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One form at a time: the tests share Mono's one X11 connection and the settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HostPing.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: pumps messages, calls handlers and answers
    /// modal dialogs.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The main window as Program.Main creates it, shown, after its first ping round: with
        /// default settings, or with those of the saved file as after a restart.
        /// </summary>
        public static HostPing Start(bool reset = true)
        {
            if (reset) ResetSettings();
            else Properties.Settings.Default.Reload();
            HostPing form = new HostPing();
            form.Show();
            Assert.True(Pump(() => Row(form, "testhost-09") != null && Row(form, "testhost-09").SubItems[2].Text == "-1"));
            return form;
        }

        /// <summary>
        /// Every setting back to its default (Mono's Settings.Reset keeps the saved values).
        /// </summary>
        public static void ResetSettings()
        {
            foreach (SettingsProperty property in Properties.Settings.Default.Properties)
                Properties.Settings.Default[property.Name] = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString((string)property.DefaultValue);
        }

        /// <summary>
        /// The row of the host, the only one selected, or null.
        /// </summary>
        public static ListViewItem Row(HostPing form, string host)
        {
            ListViewItem row = null;
            foreach (ListViewItem item in form.listView.Items)
            {
                item.Selected = item.Text.Trim() == host;
                if (item.Selected) row = item;
            }
            return row;
        }

        /// <summary>
        /// Presses the button with this text on a message box or dialog.
        /// </summary>
        public static void Press(Form form, string text)
        {
            foreach (Control control in form.Controls)
                if (control is Button && control.Text == text) ((Button)control).PerformClick();
        }

        public static bool Pump(Func<bool> done, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        public static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static void Click(object target, string handler, object sender = null)
        {
            Call(target, handler, sender ?? target, EventArgs.Empty);
        }

        /// <summary>
        /// Answers the next open form whose type name is typeName (MessageBoxForm for a message box);
        /// stop the timer it returns where no such form may open.
        /// </summary>
        public static System.Windows.Forms.Timer OnModal(string typeName, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name == typeName && form.Visible)
                    {
                        timer.Stop();
                        answer(form);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }
    }
}
