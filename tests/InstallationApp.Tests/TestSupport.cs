using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// Every test works the one registry key and opens real forms, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InstallationApp.Tests
{
    /// <summary>
    /// Empties HKLM\SOFTWARE\PelreZa\CredProv for one test, optionally with some stored values,
    /// and puts back what was there before.
    /// </summary>
    public sealed class CredProvKey : IDisposable
    {
        private readonly Dictionary<string, object> _saved;

        public CredProvKey(params string[] nameValuePairs)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(FrmMain.CredProvSubKeyPath))
            {
                _saved = key?.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
            }
            Registry.LocalMachine.DeleteSubKeyTree(FrmMain.CredProvSubKeyPath, false);
            if (nameValuePairs.Length > 0)
            {
                using (var key = Registry.LocalMachine.CreateSubKey(FrmMain.CredProvSubKeyPath))
                {
                    for (var i = 0; i < nameValuePairs.Length; i += 2)
                    {
                        key.SetValue(nameValuePairs[i], nameValuePairs[i + 1]);
                    }
                }
            }
        }

        public static bool Exists()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(FrmMain.CredProvSubKeyPath))
            {
                return key != null;
            }
        }

        public static string Get(string name)
        {
            return (string)Registry.GetValue(FrmMain.CredProvKeyPath, name, null);
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(FrmMain.CredProvSubKeyPath, false);
            if (_saved == null) return;
            using (var key = Registry.LocalMachine.CreateSubKey(FrmMain.CredProvSubKeyPath))
            {
                foreach (var value in _saved) key.SetValue(value.Key, value.Value);
            }
        }
    }

    /// <summary>
    /// Drives forms as Program does: FrmMain is created and shown, so its Load runs, and each
    /// modal form that a handler opens is answered from a WinForms timer.
    /// </summary>
    public static class Ui
    {
        public static FrmMain OpenMain()
        {
            var form = new FrmMain(new string[0]);
            form.Show();
            return form;
        }

        public static T Get<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static void Click(Control root, string name)
        {
            Get<Button>(root, name).PerformClick();
        }

        public static object Field(object target, string name)
        {
            var type = target.GetType();
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) == null) type = type.BaseType;
            return type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args);
        }

        public static string Text(Form messageBox)
        {
            return (string)Field(messageBox, "msgbox_text");
        }

        /// <summary>
        /// Runs action while each step in turn is offered the newest open modal form; a step
        /// returns false to be offered again on the next tick. A modal form that no step took is
        /// cancelled and fails the test, and so does a step left over.
        /// </summary>
        public static void Answering(Action action, params Func<Form, bool>[] steps)
        {
            var pending = new Queue<Func<Form, bool>>(steps);
            var taken = new HashSet<Form>();
            var unexpected = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top == null) return;
                if (pending.Count > 0 && pending.Peek()(top))
                {
                    taken.Add(top);
                    pending.Dequeue();
                }
                else if (pending.Count == 0 && taken.Add(top))
                {
                    unexpected.Add(top.GetType().Name == "MessageBoxForm" ? Text(top) : top.Text);
                    Close(top, DialogResult.Cancel);
                }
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
            Assert.Empty(unexpected);
            Assert.Empty(pending);
        }

        /// <summary>
        /// Clicks a button once the current tick has returned, so a modal form that the click
        /// opens runs its own loop outside the tick.
        /// </summary>
        public static void ClickLater(Form form, string button)
        {
            form.BeginInvoke(new Action(() => Click(form, button)));
        }

        /// <summary>
        /// Answers with path the file dialog that Import and Export open on a thread of their
        /// own while the UI thread waits, so it is watched for from a background thread.
        /// </summary>
        public static void AnswerFileDialog(string path)
        {
            var watcher = new System.Threading.Thread(() =>
            {
                for (var tries = 0; tries < 200; tries++)
                {
                    var form = Application.OpenForms.Cast<Form>().ToArray()
                        .FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.IsHandleCreated);
                    if (form != null)
                    {
                        var dialog = Field(form, "owner");
                        form.BeginInvoke(new Action(() =>
                        {
                            ((ComboBox)Field(dialog, "fileNameComboBox")).Text = path;
                            ((Button)Field(dialog, "openSaveButton")).PerformClick();
                        }));
                        return;
                    }
                    System.Threading.Thread.Sleep(50);
                }
            });
            watcher.IsBackground = true;
            watcher.Start();
        }

        /// <summary>
        /// A step that reads a message box into texts and answers it.
        /// </summary>
        public static Func<Form, bool> MessageBox(List<string> texts, DialogResult answer = DialogResult.OK)
        {
            return form =>
            {
                if (form.GetType().Name != "MessageBoxForm") return false;
                texts.Add(Text(form));
                Close(form, answer);
                return true;
            };
        }

        /// <summary>
        /// Ends a modal form on its own thread, as its buttons would.
        /// </summary>
        public static void Close(Form form, DialogResult result)
        {
            form.BeginInvoke(new Action(() => form.DialogResult = result));
        }

        /// <summary>
        /// Pumps messages until done holds or the time runs out, so timers and queued calls run.
        /// </summary>
        public static bool PumpUntil(Func<bool> done, int milliseconds = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }
    }
}
