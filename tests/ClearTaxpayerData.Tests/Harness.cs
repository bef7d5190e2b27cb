using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClearTaxpayerData.Tests
{
    /// <summary>
    /// Starts the status window as Program does, answers its dialogs and reads what it shows.
    /// </summary>
    static class Harness
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ctd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Makes each file below root, 1000 bytes long, with the shell: Mono's path mapping would
        /// put a file under "mailbox" into "MAILBOX" when both folders exist.
        /// </summary>
        public static void MakeFiles(string root, params string[] files)
        {
            string[] paths = files.Select(file => Path.Combine(root, file)).ToArray();
            Shell("mkdir", new[] { "-p" }.Concat(paths.Select(Path.GetDirectoryName)).ToArray());
            Shell("truncate", new[] { "-s", "1000" }.Concat(paths).ToArray());
        }

        public static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static List<string> Lines(Form form, string listBox)
        {
            return Field<ListBox>(form, listBox).Items.Cast<object>().Select(item => item.ToString()).ToList();
        }

        /// <summary>
        /// Runs the program with these arguments until processing ends and returns the status lines.
        /// Each review or backup dialog is answered with its Continue (OK) or Exit (Cancel) button; its
        /// title and lines go to dialogLines. Once processing ends, atEnd (else Close) is done on the window;
        /// a run that has not ended after 40 s gives "Timed out".
        /// </summary>
        public static List<string> Run(string[] args, DialogResult answer, List<string> dialogLines, Action<StatusWindow> atEnd = null)
        {
            StatusWindow window = Program.CreateStatusWindow(args);
            HashSet<Form> answered = new HashSet<Form>();
            List<string> lines = null;
            DateTime deadline = DateTime.Now.AddSeconds(30);
            bool timedOut = false;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                if (!timedOut && DateTime.Now > deadline)
                {
                    // A dialog left open would hold every later window, so each one is closed.
                    timedOut = true;
                    answered.Clear();
                }
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (dialog == window || !dialog.IsHandleCreated || !answered.Add(dialog))
                    {
                        continue;
                    }
                    // The dialog belongs to the worker thread, so it is read and answered there.
                    dialog.BeginInvoke((MethodInvoker)delegate
                    {
                        if (timedOut)
                        {
                            dialog.Close();
                            return;
                        }
                        if (dialog is BuFilesForm || dialog is Returns2BeDeleted)
                        {
                            dialogLines.Add(dialog.Text);
                            dialogLines.AddRange(Lines(dialog, dialog is BuFilesForm ? "listofBuFiles" : "listofReturns4Del"));
                        }
                        ((Button)(answer == DialogResult.OK ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
                    });
                }
                List<string> shown = Lines(window, "statusListBox");
                string last = shown.LastOrDefault();
                if (lines == null && (last == "Completed Deleting Files" || last == "Stopping by User Request" || DateTime.Now > deadline.AddSeconds(10)))
                {
                    lines = timedOut ? new List<string> { "Timed out" } : shown;
                    window.BeginInvoke(atEnd ?? (w => w.Close()), window);
                }
            };
            window.Load += (sender, e) => timer.Start();
            Application.Run(window);
            timer.Dispose();
            return lines;
        }

        /// <summary>
        /// Sets up the installation's stand-in database and DSN with stubs/taxwise-dsn.sh, then runs sql on it.
        /// </summary>
        public static void TaxDatabase(string installation, string sql)
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(repo, "stubs")))
            {
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            }
            Shell("bash", Path.Combine(repo, "stubs", "taxwise-dsn.sh"), installation);
            Shell("sqlite3", Path.Combine(installation, "Database", "taxrtn.dbf"), sql);
        }

        static void Shell(string command, params string[] args)
        {
            using (Process process = Process.Start(new ProcessStartInfo(command, string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
