/*
 * Turns the command line into a status window and runs it, or shows the usage text and quits when
 * the command line is refused. CreateStatusWindow accepts options and installation folders in any
 * order and copies them onto the window before it is shown. Main calls Application.Run only on a
 * non-null result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ClearTaxpayerData
{
    static class Program
    {
        const string Usage = "Usage: ClearTaxpayerData [--preview] [--nowarnings] [--backup FOLDER]... INSTALLATION...";

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // This must come before any window is created, which is why the status window is built
            // only after it.
            Application.SetCompatibleTextRenderingDefault(false);
            StatusWindow statusWindow = CreateStatusWindow(args);
            if (statusWindow == null)
            {
                MessageBox.Show(Usage, "Clear Taxpayer Data");
                return;
            }
            Application.Run(statusWindow);
        }

        /// <summary>
        /// Builds the status window from the command line; returns null for an unknown option or a
        /// --backup without a folder after it.
        /// </summary>
        internal static StatusWindow CreateStatusWindow(string[] args)
        {
            List<string> installations = new List<string>();
            List<string> backups = new List<string>();
            bool preview = false, noWarnings = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--preview")
                {
                    preview = true;
                }
                else if (args[i] == "--nowarnings")
                {
                    noWarnings = true;
                }
                else if (args[i] == "--backup" && i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                {
                    // ++i consumes the folder, so the loop does not also add it as an
                    // installation; --backup may be repeated to gather several folders.
                    backups.Add(args[++i]);
                }
                else if (args[i].StartsWith("-"))
                {
                    // This is also reached by a --backup at the end of the line or one followed by
                    // an option, e.g. --backup --preview.
                    return null;
                }
                else
                {
                    installations.Add(args[i]);
                }
            }
            StatusWindow statusWindow = new StatusWindow();
            statusWindow.twInstallationsCTD = installations;
            statusWindow.twBackupsCTD = backups;
            statusWindow.previewOnly = preview;
            statusWindow.noWarnings = noWarnings;
            return statusWindow;
        }
    }
}
