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
    /// <summary>An add-in as its algo's screen loads it: the screen, its panel and the server's instances.</summary>
    public class AddIn
    {
        public AddIn(string algoName)
        {
            Algo = Gui.Algo(algoName);
            Portfolio = Gui.NewPortfolio();
            View = Gui.Open(Algo, Portfolio);
        }

        public AlgoInfo Algo { get; }
        public PortfolioInfo Portfolio { get; }
        public AlgoGenericView View { get; }
        public Control Panel { get { return Gui.Find<Panel>(View, "panelAddIn").Controls[0]; } }
        public List<AlgoInstance> Instances { get { return Gui.Host.Server.Instances(Algo.AlgoId, Portfolio.PortfolioID).ToList(); } }
        public DataGridView Grid { get { return Gui.Grid(View); } }

        /// <summary>Opens the create-instance form from the screen; the answer fills it in.</summary>
        public List<string> Create(Func<Form, DialogResult> answer, params Func<Form, DialogResult>[] more)
        {
            return Gui.Answering(() => Gui.Find<ToolStrip>(View, "toolStrip1").Items["toolStripButtonCreate"].PerformClick(), new[] { answer }.Concat(more).ToArray());
        }

        /// <summary>Clicks a button of the add-in's panel.</summary>
        public List<string> ClickPanel(string button, params Func<Form, DialogResult>[] answers)
        {
            return Gui.Answering(() => Gui.Find<Button>(Panel, button).PerformClick(), answers);
        }

        /// <summary>Loads the lines (after a header) through the panel's load button and file dialog.</summary>
        public List<string> Load(string button, params string[] lines)
        {
            string file = Path.GetTempFileName() + ".csv";
            File.WriteAllLines(file, new[] { "header" }.Concat(lines));
            return ClickPanel(button, Gui.PickFile(file), Gui.Reply(DialogResult.OK), Gui.Reply(DialogResult.OK), Gui.Reply(DialogResult.OK));
        }

        /// <summary>Runs the screen's grid menu item on the instance.</summary>
        public List<string> Menu(string item, AlgoInstance instance, params Func<Form, DialogResult>[] answers)
        {
            Grid.CurrentCell = Grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["algoInstanceKey"].Value == $"{Algo.AlgoId}|{Portfolio.PortfolioID}|{instance.InstanceId}").Cells["algoInstanceName"];
            return Gui.Answering(() => Grid.ContextMenuStrip.Items[item].PerformClick(), answers);
        }

        /// <summary>The instance's parameter values, by name.</summary>
        public static SortedDictionary<string, object> Values(AlgoInstance instance) { return new SortedDictionary<string, object>(instance.AlgoInstanceParams.ToDictionary(p => p.Name, p => p.Value)); }

        /// <summary>Sets the named controls as a user would: picks a list item, types text, sets numbers and ticks.</summary>
        public static void Fill(Control form, params (string name, object value)[] fields)
        {
            foreach (var (name, value) in fields)
            {
                Control control = Gui.Find<Control>(form, name);
                switch (control)
                {
                    case ComboBox combo:
                        object item = combo.Items.Cast<object>().FirstOrDefault(i => Equals(i, value) || i.ToString() == value.ToString());
                        if (item != null) combo.SelectedItem = item; else combo.Text = value.ToString();
                        break;
                    case NumericUpDown number: number.Value = Convert.ToDecimal(value); break;
                    case CheckBox check: check.Checked = (bool)value; break;
                    case RadioButton radio: radio.Checked = (bool)value; break;
                    default: control.Text = value.ToString(); break;
                }
                Application.DoEvents();
            }
        }

        /// <summary>Types the text into the box as keystrokes, its old text selected first, as a user would.</summary>
        public static void Type(Control box, string text)
        {
            TextBox textBox = box as TextBox ?? box.Controls.OfType<TextBox>().First();
            textBox.Focus();
            textBox.SelectAll();
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char key in text)
                wndProc.Invoke(textBox, new object[] { Message.Create(textBox.Handle, 0x0102 /* WM_CHAR */, (IntPtr)key, IntPtr.Zero) });
            Application.DoEvents();
        }

        /// <summary>Fills the form, clicks the button and closes the form if it stayed open.</summary>
        public static Func<Form, DialogResult> Submit(string button, params (string name, object value)[] fields)
        {
            return form =>
            {
                Fill(form, fields);
                Gui.Find<Button>(form, button).PerformClick();
                return form.DialogResult == DialogResult.None ? DialogResult.Cancel : form.DialogResult;
            };
        }
    }
}
