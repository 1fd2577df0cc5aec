using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUAVANO.SELDAREX.DefaultAlgoPlugIn;
using QUAVANO.SELDAREX.PlugIn.HostManager;

namespace QUAVANO.Tests
{
    /// <summary>
    /// Drives the WinForms code as a user would: one terminal host and Default Strategy launcher for
    /// the whole run (the launcher is a singleton), a window per screen, and answers to the modal
    /// dialogs the code opens.
    /// </summary>
    public static class Gui
    {
        public static readonly string TerminalDirectory = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Gui).Assembly.Location), "..", "Terminal"));
        private static readonly Lazy<PlugInHost> _host = new Lazy<PlugInHost>(() =>
        {
            var host = new PlugInHost(Path.Combine(TerminalDirectory, "data"));
            var launcher = new AlgoGenericPlugInLauncher();
            host.Attach(launcher, Path.Combine(TerminalDirectory, "PlugIns"));
            foreach (var algo in host.Server.Algos) launcher.OnInitialize(algo.AlgoId);
            return host;
        });
        private static int _lastPortfolio = 100;
        private static int _answeringDepth;

        public static PlugInHost Host { get { return _host.Value; } }
        public static AlgoGenericPlugInLauncher Launcher { get { Host.ToString(); return AlgoGenericPlugInLauncher.Instance; } }
        public static AlgoInfo Algo(string name) { return Host.Server.Algos.First(a => a.Name == name); }

        /// <summary>A portfolio no other test uses.</summary>
        public static PortfolioInfo NewPortfolio() { int id = ++_lastPortfolio; return new PortfolioInfo { PortfolioID = id, PortfolioName = "Portfolio" + id }; }

        /// <summary>Opens the algo's screen for the portfolio as the terminal does, in a shown window.</summary>
        public static AlgoGenericView Open(AlgoInfo algo, PortfolioInfo portfolio, string jsonPath = null)
        {
            var window = new Form { Width = 1100, Height = 700 };
            Launcher.GetUserControl(algo, portfolio, portfolio.PortfolioID, portfolio.PortfolioName, window, jsonPath ?? Path.GetTempFileName() + ".json", out UserControl screen, out string error);
            screen.Dock = DockStyle.Fill;
            window.Controls.Add(screen);
            window.Show();
            Pump();
            return (AlgoGenericView)screen;
        }

        public static T Find<T>(Control parent, string name) where T : Control { return (T)parent.Controls.Find(name, true).First(); }

        public static DataGridView Grid(AlgoGenericView view) { return Find<DataGridView>(view, "algoInstanceGridView"); }

        public static object Field(object target, string name) { return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target); }

        public static void Invoke(object target, string method, params object[] args) { target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args); }

        /// <summary>Processes window messages until the condition holds (or a few seconds pass).</summary>
        public static bool Pump(Func<bool> until = null, int milliseconds = 3000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                if (until != null && until()) return true;
                System.Threading.Thread.Sleep(10);
            } while (until != null && DateTime.Now < end);
            return until == null;
        }

        /// <summary>
        /// Runs the action; each modal dialog it opens goes to the next answer, which may fill it in and
        /// gives the result it closes with. Returns the text of each message box.
        /// </summary>
        public static List<string> Answering(Action action, params Func<Form, DialogResult>[] answers)
        {
            var texts = new List<string>();
            var pending = new Queue<Func<Form, DialogResult>>(answers);
            int answered = 0;
            Exception failed = null; // an answer that throws closes its dialog, and the exception is thrown after the action
            int depth = ++_answeringDepth; // an answer may open dialogs of its own: the innermost Answering answers them
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (depth != _answeringDepth) return;
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || seen.Contains(form)) continue;
                    seen.Add(form);
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null) texts.Add((string)text.GetValue(form));
                    var answer = pending.Count > 0 ? pending.Dequeue() : Reply(DialogResult.OK);
                    // Answered outside the timer's tick, so that a dialog the answer opens is answered too.
                    form.BeginInvoke(new Action(() =>
                    {
                        DialogResult result;
                        try { result = answer(form); }
                        catch (Exception ex) { failed = failed ?? ex; result = DialogResult.Abort; form.Close(); }
                        if (form.Modal) form.DialogResult = result;
                        answered++;
                    }));
                }
            };
            timer.Start();
            try
            {
                action();
                Pump(() => answered >= answers.Length); // a form shown without waiting is answered after the action returns
            }
            finally { timer.Stop(); timer.Dispose(); _answeringDepth--; }
            if (failed != null) throw failed;
            return texts;
        }

        public static Func<Form, DialogResult> Reply(DialogResult result) { return form => result; }

        /// <summary>Picks the file in an open-file dialog.</summary>
        public static Func<Form, DialogResult> PickFile(string path)
        {
            return form =>
            {
                Pump(() => false, 400); // the dialog lists the folder first
                var all = Descendants(form).ToList();
                all.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                all.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                return form.DialogResult;
            };
        }

        /// <summary>Picks the folder in a folder dialog.</summary>
        public static Func<Form, DialogResult> PickFolder(string path)
        {
            return form =>
            {
                ((FolderBrowserDialog)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).SelectedPath = path;
                return DialogResult.OK;
            };
        }

        public static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in Descendants(child)) yield return grandChild;
            }
        }
    }
}
