/*
 * Helpers for driving WinForms code in tests: Modals answers the dialogs a call opens, Stub runs a
 * helper executable on a free loopback port, and Local prepares a copied SQLite database and finds
 * grids and fields on forms. Modals.Run starts a timer on the calling thread's message loop, so it
 * keeps ticking inside the nested loops of modal dialogs and matches the top visible form against
 * a queue of expected steps. Setings and the active Modals are static, which is why the assembly
 * turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using SelreTo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers the modal windows a call opens, in order, from a WinForms timer started before the
    /// call. A message box that no step expects is closed and fails the run.
    /// </summary>
    public sealed class Modals
    {
        /// <summary>
        /// Each step holds a match test, the action for the matching form, and a description that
        /// is reported if the step is never used.
        /// </summary>
        private readonly Queue<Tuple<Func<Form, bool>, Action<Form>, string>> steps = new Queue<Tuple<Func<Form, bool>, Action<Form>, string>>();
        private readonly List<string> unexpected = new List<string>();
        /// <summary>The innermost Run answers; an outer one waits until it returns.</summary>
        private static Modals active;

        public static string Text(Form f)
        {
            // Reads the private msgbox_text field that the message box form keeps; forms without
            // that field fall back to their title.
            FieldInfo field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? f.Text : (string)field.GetValue(f);
        }

        public static bool IsMessage(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        /// <summary>Expects a message box holding text and presses its button.</summary>
        public Modals Box(string text, string button = "OK")
        {
            return On(f => IsMessage(f) && Text(f).Contains(text), f => Press(f, button), "box '" + text + "'");
        }

        public Modals On<T>(Action<T> act) where T : Form
        {
            return On(f => f is T, f => act((T)f), typeof(T).Name);
        }

        public Modals On(Func<Form, bool> match, Action<Form> act, string what)
        {
            steps.Enqueue(Tuple.Create(match, act, what));
            return this;
        }

        public void Run(Action call)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            DateTime end = DateTime.Now.AddSeconds(60);
            bool pending = false;
            timer.Tick += delegate
            {
                // The last visible open form is taken as the one on top.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                // A tick does nothing while a posted act has not yet run, or while an inner Run is
                // active, so an outer Run never answers the inner one's dialogs.
                if (top == null || pending || active != this)
                    return;
                // After 60 seconds every further tick closes the top form and records it, so a
                // stuck dialog ends the call with a failure.
                if (DateTime.Now > end)
                {
                    unexpected.Add("timed out on " + top.GetType().Name + ": " + Text(top));
                    Close(top);
                    return;
                }
                // Only the head of the queue is compared, so steps must match in the order the
                // forms appear; a form that is not a message box and does not match is left open.
                if (steps.Count > 0 && steps.Peek().Item1(top))
                {
                    Action<Form> act = steps.Dequeue().Item2;
                    // Acts from the message loop, so that the timer answers what the act opens.
                    pending = true;
                    top.BeginInvoke((MethodInvoker)delegate
                    {
                        pending = false;
                        try
                        {
                            act(top);
                        }
                        catch (Exception ex)
                        {
                            unexpected.Add(ex.ToString());
                        }
                    });
                }
                else if (IsMessage(top))
                {
                    unexpected.Add(Text(top));
                    Close(top);
                }
            };
            // Saving and restoring the previous active Modals lets Run calls nest, for example an
            // act that itself calls Run.
            Modals outer = active;
            active = this;
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
                active = outer;
            }
            // Checked only after the call returns, so failures recorded inside the message loop
            // surface here; leftover steps are listed by their descriptions.
            Assert.True(unexpected.Count == 0, string.Join("\n----\n", unexpected));
            Assert.Empty(steps.Select(s => s.Item3));
        }

        private static void Close(Form f)
        {
            f.DialogResult = DialogResult.Cancel;
            f.Close();
        }

        public static void Press(Control parent, string text)
        {
            // Matches the exact button text and throws if no button has it; inside a step, Run
            // records that exception.
            Button button = All<Button>(parent).First(b => b.Text == text);
            button.PerformClick();
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (T inner in All<T>(c))
                    yield return inner;
            }
        }

        public static void Click(Control parent, string item)
        {
            // Only the top-level items of each ToolStrip are searched by Name, not their dropdown
            // children.
            foreach (ToolStrip strip in All<ToolStrip>(parent))
                foreach (ToolStripItem i in strip.Items)
                    if (i.Name == item)
                    {
                        i.PerformClick();
                        return;
                    }
            throw new InvalidOperationException("no tool " + item);
        }

        /// <summary>Raises KeyDown on a control as a key press would.</summary>
        public static void Key(Control c, Keys key)
        {
            // OnKeyDown is protected, so it is called by reflection; key preview and command key
            // handling of the form are not involved.
            MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            onKeyDown.Invoke(c, new object[] { new KeyEventArgs(key) });
        }
    }

    /// <summary>A stand-in server from this folder, started with mono on a free port of this machine.</summary>
    public static class Stub
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(Stub).Assembly.Location);

        public static Process Start(string exe, out int port, string args)
        {
            // Port 0 lets the system pick a free port, which is released again and passed as the
            // first argument of the executable.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Process process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, exe) + "\" " + port + " " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the server writes its first line, which is taken as the sign that it is
            // ready.
            process.StandardOutput.ReadLine();
            return process;
        }
    }

    /// <summary>
    /// A local database as a completed login leaves Setings: a temp folder with lo.dat in Get/.
    /// </summary>
    public static class Local
    {
        public static string Start()
        {
            // Each call gets its own folder and copy of lo.dat, so changes made by a test leave
            // the file beside the tests untouched.
            string dir = Path.Combine(Path.GetTempPath(), "backend-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Get"));
            string lo = Path.Combine(Stub.Dir, "Get", "lo.dat");
            File.Copy(lo, Path.Combine(dir, "Get", "lo.dat"));
            Setings.Application_StartupPath = dir;
            Setings.patch_ZB = "\\Get\\lo.dat";
            Setings.Local_Or_Lan = 0;
            Setings.exit = false;
            return dir;
        }

        /// <summary>Runs SQL on the test database and returns the first column of each row.</summary>
        public static List<string> Sql(string sql)
        {
            string path = Path.Combine(Setings.Application_StartupPath, "Get", "lo.dat");
            List<string> rows = new List<string>();
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + path + ";Version=3"))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        rows.Add(Convert.ToString(reader.GetValue(0)));
            }
            return rows;
        }

        public static DataGridView Grid(Form list)
        {
            return Modals.All<DataGridView>(list).First();
        }

        public static List<string> Column(Form list, string column)
        {
            return Grid(list).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        public static T Field<T>(Form form, string dataField) where T : Control
        {
            // Every control of type T that is searched needs a UCDataField property.
            return Modals.All<T>(form).First(c => (string)c.GetType().GetProperty("UCDataField").GetValue(c) == dataField);
        }
    }
}
