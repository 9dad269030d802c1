using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TORTEZA.MailConvertor.View;

namespace Tests
{
    /// <summary>
    /// Shows the program's main window, as Program.Main does, on the one UI thread that all tests
    /// share (Mono's forms keep to one), and lets a test click its controls. The program's alerts
    /// are answered by AlertWatcher.
    /// </summary>
    internal sealed class UiHost : IDisposable
    {
        private static Control s_UiThread;
        internal SysFrmMainView Main;

        internal UiHost()
        {
            AlertWatcher.Start();
            lock (typeof(UiHost))
            {
                if (s_UiThread == null)
                {
                    ManualResetEvent l_Ready = new ManualResetEvent(false);
                    Thread l_Thread = new Thread(() =>
                    {
                        s_UiThread = new Control();
                        s_UiThread.CreateControl();
                        l_Ready.Set();
                        Application.Run();
                    });
                    l_Thread.IsBackground = true;
                    l_Thread.SetApartmentState(ApartmentState.STA);
                    l_Thread.Start();
                    l_Ready.WaitOne();
                }
            }
            bool l_Shown = false;
            s_UiThread.BeginInvoke(new Action(() =>
            {
                Main = new SysFrmMainView();
                Main.Show();
                l_Shown = true;
            }));
            // Load shows the first-run dialog before the first step, whose own Load fills it. Both
            // run inside Show, before Mono notes the window's thread: until Show returns, an Invoke
            // from here would run on this thread, in the middle of Load.
            WaitFor(() => l_Shown && Step != null, "the first step");
        }

        internal T Do<T>(Func<T> p_Func)
        {
            return (T)Main.Invoke(p_Func);
        }

        internal void Do(Action p_Action)
        {
            Main.Invoke(p_Action);
        }

        /// <summary>
        /// The control of the given name in the step shown, at any depth.
        /// </summary>
        internal T Get<T>(string p_Name) where T : Control
        {
            Control l_Step = Step;
            return Do(() => l_Step.Controls.Find(p_Name, true).OfType<T>().First());
        }

        /// <summary>
        /// The step shown in the main window's body.
        /// </summary>
        internal Control Step
        {
            get { return Do(() => Main.Controls.Find("pnlBody", false)[0].Controls.Cast<Control>().FirstOrDefault(c => c.Visible)); }
        }

        internal void Click(string p_Button)
        {
            Button l_Button = Get<Button>(p_Button);
            Main.BeginInvoke(new Action(() => l_Button.PerformClick()));
        }

        internal static void WaitFor(Func<bool> p_Condition, string p_What)
        {
            DateTime l_End = DateTime.Now.AddSeconds(60);
            while (!p_Condition())
            {
                Assert(DateTime.Now < l_End, "timed out waiting for " + p_What);
                Thread.Sleep(100);
            }
        }

        private static void Assert(bool p_Condition, string p_Message)
        {
            if (!p_Condition)
                throw new Exception(p_Message);
        }

        public void Dispose()
        {
            // Hides the window without closing it: closing the main window ends the process.
            Do(() => Main.Hide());
        }
    }

    /// <summary>
    /// Answers every message box the program shows, as a user would with its first button (OK or
    /// Yes), and keeps their texts for the tests.
    /// </summary>
    internal static class AlertWatcher
    {
        private static readonly List<string> s_Alerts = new List<string>();
        private static Thread s_Thread;
        internal static readonly string LotusNotesFolder = Mbox.NewFolder();
        internal static bool LotusNotesDialogAnswered;

        internal static void Start()
        {
            lock (s_Alerts)
            {
                if (s_Thread != null)
                    return;
                s_Thread = new Thread(watch);
                s_Thread.IsBackground = true;
                s_Thread.Start();
            }
        }

        internal static string[] Texts
        {
            get { lock (s_Alerts) return s_Alerts.ToArray(); }
        }

        internal static void Clear()
        {
            lock (s_Alerts) s_Alerts.Clear();
        }

        internal static string WaitFor(string p_Part)
        {
            string l_Found = null;
            UiHost.WaitFor(() => (l_Found = Texts.FirstOrDefault(t => t.Contains(p_Part))) != null, "alert '" + p_Part + "'");
            return l_Found;
        }

        private static void watch()
        {
            HashSet<Form> l_Answered = new HashSet<Form>();
            while (true)
            {
                Thread.Sleep(100);
                try
                {
                    foreach (Form l_Form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!l_Form.Visible || l_Answered.Contains(l_Form))
                            continue;
                        Type l_Type = l_Form.GetType();
                        if (l_Type.Name == "MessageBoxForm")
                        {
                            string l_Text = (string)l_Type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l_Form);
                            Button[] l_Buttons = (Button[])l_Type.GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l_Form);
                            lock (s_Alerts) s_Alerts.Add(l_Text);
                            l_Answered.Add(l_Form);
                            l_Form.BeginInvoke(new Action(() => l_Buttons.First(b => b != null).PerformClick()));
                        }
                        else if (l_Form is LotusNotesPath)
                        {
                            // The first-run dialog: the folder a user would type, then OK.
                            LotusNotesPath l_Dialog = (LotusNotesPath)l_Form;
                            l_Answered.Add(l_Form);
                            LotusNotesDialogAnswered = true;
                            l_Form.BeginInvoke(new Action(() =>
                            {
                                l_Dialog.txtboxLotusNotesPath.Text = LotusNotesFolder;
                                l_Form.Controls.Find("btnOK", false).OfType<Button>().First().PerformClick();
                            }));
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }
}
