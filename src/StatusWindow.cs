/*
 * Runs the data-clearing pass on a background thread and reports its progress in a list box.
 * ProcessTWInstallations handles each installation folder in turn: unless noWarnings is set, it
 * lists the unaccepted returns over ODBC and asks the user to confirm, then it deletes files in
 * known subfolders. After that it searches each backup root for backup files and deletes them
 * after a second confirmation. Worker code never touches controls directly; it enqueues a message
 * and BeginInvokes AddListBoxLine, which takes one message per call, so every Enqueue is paired
 * with one BeginInvoke.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Data.Odbc;
using System.Security.Cryptography;


namespace ClearTaxpayerData
{
    public partial class StatusWindow : Form
    {
        /// <summary>
        /// Guards the dequeue and the depth read; the queue itself is safe for the worker thread's
        /// enqueues.
        /// </summary>
        private readonly object Lock = new object();
        /// <summary>
        /// Messages from the worker thread wait here until the UI thread takes them. The queue is
        /// first-in first-out, so lines appear in the order they were enqueued.
        /// </summary>
        private ConcurrentQueue<string> listBoxMessages = new ConcurrentQueue<string>();
        /// <summary>
        /// Directory stack depth of the current backup search. TraverseTree writes it, and
        /// SearchMotion reads it to size the progress bar.
        /// </summary>
        private int currentDirDepth;

        public StatusWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Installation root folders, processed in list order. GetNonAcceptedReturns reads the last
        /// two characters of each entry as a year suffix.
        /// </summary>
        public List<String> twInstallationsCTD { get; set; }   //list of instalations
        /// <summary>
        /// Roots searched for backup files, but only after every installation has been processed.
        /// </summary>
        public List<String> twBackupsCTD { get; set; }  //ctd --backup variable
        /// <summary>
        /// When true, DeleteFile only reports each path, and read-only attributes on backups are
        /// left unchanged.
        /// </summary>
        public bool previewOnly { get; set; }
        /// <summary>
        /// When true, both confirmation dialogs are skipped and deletion goes ahead without asking.
        /// </summary>
        public bool noWarnings { get; set; }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not just this window. The worker is a background thread,
            // so it does not keep the process alive.
            Application.Exit();
        }

        private void checkBoxSave_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSave.Checked)
            {
                // Widened so the longer caption fits.
                buttonOK.Width = 100;
                buttonOK.Text = "Save and Exit";
            }
            else
            {
                buttonOK.Text = "Close";
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (checkBoxSave.Checked)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)//runs the dialog
                {
                    // Writes every list line in display order, replacing any existing file of the
                    // chosen name.
                    using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
                    {
                        for (int idx = 0; idx < statusListBox.Items.Count; idx++)
                        {
                            sw.WriteLine(statusListBox.Items[idx].ToString());
                        }
                    }
                }
            }
            // Closes the window whether or not the save dialog was confirmed.
            Close();
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. Each call moves one queued message into the
        /// list and selects it, so the list scrolls to the newest line.
        /// </summary>
        public void AddListBoxLine()
        {
            string s;

            lock (Lock)
            {
                listBoxMessages.TryDequeue(out s);
            }

            statusListBox.Items.Add(s);
            statusListBox.SelectedIndex = statusListBox.Items.Count - 1;
        }

        /// <summary>
        /// Replaces the last list line with a "Searching" bar whose length follows the directory
        /// stack depth. Long searches therefore show activity without adding a new line for every
        /// update.
        /// </summary>
        public void SearchMotion()
        {
            string filler = System.String.Empty;

            int tempCDDeep;
            lock (Lock)
            {
                tempCDDeep = currentDirDepth;
            }

            // Depths above 60 wrap around. For example, a depth of 75 draws 15 glyphs, and a depth
            // of 120 draws none.
            if (tempCDDeep > 60)
            {
                tempCDDeep %= 60;
            }
            for (int i = 0; i < tempCDDeep; i++)
            {
                filler += "\u25A1";
            }
            // Removing the last line first makes each call overwrite the previous bar rather than
            // stacking bars.
            statusListBox.Items.RemoveAt(statusListBox.Items.Count - 1);
            statusListBox.Items.Add("Searching " + filler);

            statusListBox.SelectedIndex = statusListBox.Items.Count - 1;
        }

        private void StatusWindow_Load(object sender, EventArgs e)
        {
            // The work runs on its own thread, so the form keeps painting and can process the
            // BeginInvoke calls the worker posts.
            Thread Listthread = new Thread(ProcessTWInstallations);
            Listthread.IsBackground = true;
            Listthread.Start();
        }


        /// <summary>
        /// Stops early, with a stop message, when GetNonAcceptedReturns or DoBackupDeletions
        /// returns 1. Otherwise it ends with a completion line.
        /// </summary>
        private void ProcessTWInstallations()
        {
            MethodInvoker addListBoxLine = new MethodInvoker(AddListBoxLine);
            foreach (string t in twInstallationsCTD)
            {
                listBoxMessages.Enqueue("Start " + t + " Processing");
                this.BeginInvoke(addListBoxLine);
                // With noWarnings set, the database is not queried at all and DoDeletions runs
                // directly.
                if (!noWarnings && GetNonAcceptedReturns(t) == 1)
                {
                    listBoxMessages.Enqueue("Stopping by User Request");
                    this.BeginInvoke(addListBoxLine);
                    return;
                }
                DoDeletions(t);
            }
            // Before the backup search starts, this waits for the UI thread to drain the pending
            // messages down to 100. With 100 or fewer pending, it continues at once.
            while (listBoxMessages.Count > 100)
            {
                Thread.Sleep(100);
            }   // wait here until user has had a chance to view the messages
            foreach (string bu in twBackupsCTD)
            {
                if (DoBackupDeletions(bu) == 1)
                {
                    listBoxMessages.Enqueue("Stopping by User Request");
                    this.BeginInvoke(addListBoxLine);
                    return;
                }
            }
            listBoxMessages.Enqueue("Completed Deleting Files");
            this.BeginInvoke(addListBoxLine);
        }

        /// <summary>
        /// Returns 1 when the user cancels the review dialog or the returns cannot be read; every
        /// other outcome, including unsupported years, returns 0 so processing continues.
        /// </summary>
        public int GetNonAcceptedReturns(String twInstall)
        {
            // Each return is first collected with empty names; the second query fills them in.
            List<TinInfo> tinOList = new List<TinInfo>();
            MethodInvoker addListBoxLine = new MethodInvoker(AddListBoxLine);
            // A missing return table is treated like an empty database: the method returns 0, so
            // DoDeletions still runs.
            if (!File.Exists(twInstall + "\\Database\\" + "taxrtn.dbf"))
            {
                listBoxMessages.Enqueue("TaxWise Database is empty on " + twInstall);
                this.BeginInvoke(addListBoxLine);
                return 0;
            }
            /*    For TaxWise 2011, the tax year is 2010 and the folder is TaxWise 2010
                For TaxWise 2012 Beta, the tax year is 2011 and the folder is TaxWise 2011
                For TaxWise 2012, the tax year is 2011 and the folder is TaxWise 2012
            */

            int SystemYear = DateTime.Now.Year;

            // Only folders whose last two characters match the current or previous year's
            // two-digit suffix are reviewed. Any other folder returns 0 without a message and goes
            // straight to deletion.
            if ((twInstall.Substring(twInstall.Length - 2, 2) != SystemYear.ToString().Substring(2, 2)) && (twInstall.Substring(twInstall.Length - 2, 2) != (SystemYear - 1).ToString().Substring(2, 2)))
            {
                return 0;
            }

            // The data source name is built from the same two-digit folder suffix, and the source
            // path points at the installation's DataBase folder.
            string connectionstring = "DSN=TaxWise 20" + twInstall.Substring(twInstall.Length - 2, 2) + ";UID=Admin;PWD=PASSWORD_PLACEHOLDER;" + "SourceDB=" + twInstall + "\\DataBase" + ";SourceType=DBF;Exclusive=No" + ";BackgroundFetch=Yes;Collate=MACHINE;Null=Yes;Deleted=Yes";
            // Returns with agencyid "US" and a null accepted field are the ones listed for review.
            string query = "SELECT tin FROM taxrtn WHERE agencyid = \"US\" AND accepted IS NULL AND EXISTS (SELECT tin FROM rtnset WHERE iserased = 0)";
            using (OdbcConnection connection = new OdbcConnection(connectionstring))
            {
                try
                {
                    OdbcCommand command = new OdbcCommand(query, connection);
                    connection.Open();
                    OdbcDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        TinInfo tinInfo = new TinInfo(reader[0].ToString(), "", "");
                        tinOList.Add(tinInfo);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // A database that cannot be queried stops processing, so no return is deleted
                    // unseen.
                    listBoxMessages.Enqueue("Get Returns ex.Message " + ex.Message);
                    this.BeginInvoke(addListBoxLine);
                    return 1;
                }
            }
            // With no matching returns there is nothing to confirm, so no dialog appears and
            // processing continues.
            if (tinOList.Count == 0)
            {
                listBoxMessages.Enqueue("TaxWise Database is empty on " + twInstall);
                this.BeginInvoke(addListBoxLine);
                return 0;
            }

            // A second connection looks up names with one parameterised query per return. If
            // several person rows match, the last row read wins; if none match, the names stay
            // empty.
            using (OdbcConnection connection = new OdbcConnection(connectionstring))
            {
                try
                {
                    connection.Open();
                    OdbcCommand command = connection.CreateCommand();
                    foreach (TinInfo t in tinOList)
                    {
                        command.CommandText = "select firstname, lastname from person where SSN=?";
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("SSN", t.Tin);
                        OdbcDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            t.FirstName = reader[0].ToString();
                            t.LastName = reader[1].ToString();
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    listBoxMessages.Enqueue("Get Names ex.Message " + ex.Message);
                    this.BeginInvoke(addListBoxLine);
                    return 1;
                }   // catch (Exception ex)
            }   // using (OdbcConnection connection = new OdbcConnection(connect


            tinOList.Sort(new TinInfoComparer());

            Returns2BeDeleted returnsForm = new Returns2BeDeleted();
            returnsForm.tinOListDisplay = tinOList;
            returnsForm.twinstallation = twInstall;

            // Cancel stops all further processing, for the installations and for the backups
            // alike. Exit and closing the window both produce Cancel.
            if (returnsForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return 1;
            }

            return 0;   //normal return: continue processing by using "Continue" button on form.
        }  // public int GetNonAcceptedReturns(String twInstal

        /// <summary>
        /// Deletes three groups of files in one installation folder: files matched by the folder
        /// masks below, then loose .dat files in DATABASE, then files under USERS that are not
        /// kept.
        /// </summary>
        public void DoDeletions(string twFolder)
        {
            twFolder += "\\";
            string extDirectory = "*.???";
            List<FolderAndMask> DeleteListFileMasks = new List<FolderAndMask>();
            // we prvide a string fro subfolders and all the file types to delete
            DeleteListFileMasks.Add(new FolderAndMask("ACK", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("ACK" + "\\" + "PRINTED", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("CASHWISE", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("EMAIL", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("EMAIL" + "\\" + "PRINTED", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("EXPORT", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("IMPORT", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("MAILBOX", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("PROFORMA", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("PROFORMA" + "\\" + "PROCESSED", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("SPOOLER", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("TRANSMIT", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("DATABASE" + "\\" + "BACKUP", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("DATABASE" + "\\" + "NOTES", extDirectory));
            DeleteListFileMasks.Add(new FolderAndMask("DATABASE", "*.CDX"));
            DeleteListFileMasks.Add(new FolderAndMask("DATABASE", "*.DBF"));
            DeleteListFileMasks.Add(new FolderAndMask("DATABASE", "*.IX"));
            DeleteListFileMasks.Add(new FolderAndMask("DATABASE", "*.FPT"));
            // Extensions kept when cleaning USERS. They are matched through GetFiles patterns, so
            // case follows the file system's rules.
            List<string> doNotDeleteFileTypes = new List<string>() { "PFL", "uhl", "000", "ini", "xml", "pfd", "prt", "pfu", "dat", "frm" };
            // Any USERS file whose lowercased full path contains this text survives, wherever it
            // appears in the path.
            string noDeleteSubFolder = "training";
            // Entries are compared as lowercase substrings of full paths, so any path containing
            // database\zipdata.dbf is kept.
            List<string> filesNotToDelete = new List<string>() { "database\\zipdata.dbf" };

            // Zip files in mailbox join the keep list with their paths lowercased. The filter
            // below lowercases candidates too, so the two can match.
            if (Directory.Exists(twFolder + "mailbox"))
            {
                filesNotToDelete.AddRange(Directory.GetFiles(twFolder + "mailbox", "*.zip"));
                for (int i = 0; i < filesNotToDelete.Count; i++)
                {
                    if (filesNotToDelete[i].Contains("mailbox"))
                    {
                        filesNotToDelete[i] = filesNotToDelete[i].ToLower();
                    }
                }
            }
            List<string> DelfilesList = new List<string>();
            // Missing subfolders are skipped. The MAILBOX mask also collects the mailbox zips; the
            // keep filter below removes them again.
            foreach (FolderAndMask fm in DeleteListFileMasks)
            {
                if (Directory.Exists(twFolder + fm.Folder))
                {
                    DelfilesList.AddRange(Directory.GetFiles(twFolder + fm.Folder, fm.Mask));
                }
            }
            foreach (string filetoNotDelete in filesNotToDelete)
            {
                // Example: C:\TW\MAILBOX\A.ZIP lowercases to c:\tw\mailbox\a.zip. That contains
                // the kept entry, so the file is dropped from the list.
                DelfilesList.RemoveAll(s => s.ToLower().Contains(filetoNotDelete));
            }
            foreach (string file in DelfilesList)
            {
                DeleteFile(file);
            }

            // DATABASE has no .dat mask above, so this pass covers those files.
            CleanFolderSpecial(twFolder + "DATABASE");
            // delete sub folders all files that do not have the don't delete extentions
            string userPath = twFolder + "USERS";
            if (Directory.Exists(userPath))
            {
                List<string> FilestoDelete = new List<string>();
                // Every file at any depth is listed first, then trimmed by the two keep rules
                // before deletion.
                FilestoDelete.AddRange(Directory.GetFiles(userPath, @"*", System.IO.SearchOption.AllDirectories));
                FilestoDelete.RemoveAll(s => s.ToLower().Contains(noDeleteSubFolder));
                foreach (string fileType in doNotDeleteFileTypes)
                {
                    string[] filesKept = Directory.GetFiles(userPath, "*." + fileType, System.IO.SearchOption.AllDirectories);
                    foreach (string fileKept in filesKept)
                    {
                        // Remove needs an exact string match. Both lists come from GetFiles on the
                        // same root, so identical files yield identical paths.
                        FilestoDelete.Remove(fileKept);
                    }
                }
                foreach (string file in FilestoDelete)
                {
                    DeleteFile(file);
                }
            }
        }

        /// <summary>
        /// Deletes only top-level .dat files in one folder, sparing any whose name contains
        /// "center" in any letter case. Subfolders are not searched.
        /// </summary>
        public void CleanFolderSpecial(string directory)
        {
            if (Directory.Exists(directory))
            {
                string[] files = Directory.GetFiles(directory, "*.dat");
                 foreach (string file in files)
                {
                    if (!Path.GetFileName(file).ToLower().Contains("center"))   // do not erase center.dat
                    {
                        DeleteFile(file);
                    }
                }
            }
        }
        
        /// <summary>
        /// Every deletion in this class goes through here. In preview it only reports the path.
        /// Otherwise it overwrites the file with random data, truncates it, deletes it and reports
        /// the result. Failures are reported in the list instead of being thrown.
        /// </summary>
        public void DeleteFile(string file)
        {
            MethodInvoker addListBoxLine = new MethodInvoker(AddListBoxLine);
            if (previewOnly)
            {
                listBoxMessages.Enqueue("Preview Would be deleted: " + file);
                this.BeginInvoke(addListBoxLine);
                return;
            }
            try
            {
                // Number of 512-byte blocks, rounded up. For example, a 1000-byte file gives 2
                // blocks, so 1024 random bytes are written; an empty file gives 0, so nothing is
                // written.
                double len = Math.Ceiling(new FileInfo(file).Length / 512.0);
                byte[] buf = new byte[512];
                RNGCryptoServiceProvider wr = new RNGCryptoServiceProvider();
                using (FileStream stream = new FileStream(file, FileMode.Open))
                {
                    stream.Position = 0;
                    for (int w = 0; w < len; w++)
                    {
                        wr.GetBytes(buf);
                        stream.Write(buf, 0, buf.Length);
                    }
                    stream.SetLength(0);
                }
                File.Delete(file);
                listBoxMessages.Enqueue("Deleted: " + file);
                this.BeginInvoke(addListBoxLine);
            }
            catch (Exception ex)
            {
                listBoxMessages.Enqueue("Exception " + ex.Message + " on: " + file);
                this.BeginInvoke(addListBoxLine);
            }
        }

        /// <summary>
        /// Searches one root for backup files, asks for confirmation unless noWarnings is set, and
        /// then deletes them. It returns 1 only when the user cancels that dialog.
        /// </summary>
        public int DoBackupDeletions(string driveBackup)
        {
            MethodInvoker addListBoxLine = new MethodInvoker(AddListBoxLine);
            listBoxMessages.Enqueue("Now Find and Delete TaxWise Backups on " + driveBackup);
            this.BeginInvoke(addListBoxLine);
            // The second copy gives the first SearchMotion update a line to overwrite, so one copy
            // of the message stays visible.
            listBoxMessages.Enqueue("Now Find and Delete TaxWise Backups on " + driveBackup);
            this.BeginInvoke(addListBoxLine);
            string[] backupFileString = { "backup.001", "backup.lzh", "backup.opt", "backup.end" };
            List<string> buFilesArray = TraverseTree(driveBackup, backupFileString);

            listBoxMessages.Enqueue("Search Complete on " + driveBackup);
            this.BeginInvoke(addListBoxLine);
            if (buFilesArray.Count == 0)
            {
                listBoxMessages.Enqueue("No Backup Files on " + driveBackup);
                this.BeginInvoke(addListBoxLine);
            }
            // When no files are found, no dialog appears and the loop below does nothing.
            if (!noWarnings & buFilesArray.Count != 0)
            {
                BuFilesForm buFilesForm = new BuFilesForm();
                buFilesForm.buFilesList = buFilesArray;
                if (buFilesForm.ShowDialog() == DialogResult.Cancel)
                {
                    return 1;
                }
            }
            foreach (string s in buFilesArray)
            {
                // Read-only backups are made writable first, outside preview, because opening them
                // for overwrite would otherwise fail.
                if (!previewOnly && (File.GetAttributes(s) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(s, FileAttributes.Normal);
                }
                DeleteFile(s);
            }
            return 0;
        }

        /// <summary>
        /// Depth-first walk with an explicit stack, so deep trees cannot overflow the call stack.
        /// Folders that cannot be listed are skipped, hidden subfolders are not entered, and each
        /// file whose lowercased path ends with one of the given names is returned.
        /// </summary>
        private List<string> TraverseTree(string root, string[] backupFileString)
        {
            MethodInvoker searchMotion = new MethodInvoker(SearchMotion);

            // Data structure to hold names of subfolders to be examined for files. 
            int counter = 0;
            List<string> filesArray = new List<string>();
            Stack<string> dirs = new Stack<string>(20);   //directoies to be examined

            if (!Directory.Exists(root))
            {
                return filesArray;
            }
            dirs.Push(root);

            while (dirs.Count > 0)
            {
                string currentDir = dirs.Pop();
                string[] subDirs;
                try
                {
                    subDirs = Directory.GetDirectories(currentDir);
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    continue;
                }

                // A folder whose files cannot be listed is skipped together with its subfolders,
                // because continue runs before they are pushed.
                string[] files = null;
                try
                {
                    files = Directory.GetFiles(currentDir);
                }
                catch (UnauthorizedAccessException)
                {

                    continue;
                }

                catch (System.IO.DirectoryNotFoundException)
                {
                    continue;
                }
                // Perform the required action on each file here.
                foreach (string file in files)
                {
                    try
                    {
                        foreach (string buString in backupFileString)
                        {
                            // Matching is by suffix, so "oldbackup.001" matches as well as
                            // "backup.001".
                            if (file.ToLower().EndsWith(buString))
                            {
                                filesArray.Add(file);
                            }
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        // If file was deleted by a separate application
                        // or thread since the call to TraverseTree()
                        // then just continue.
                        continue;
                    }
                }
                // Push the subdirectories onto the stack for traversal.
                foreach (string str in subDirs)
                {
                    // A subfolder removed since it was listed is skipped before its attributes are
                    // read.
                    if (Directory.Exists(str))
                    {
                        if (PushIfNotHidden(new DirectoryInfo(str), dirs, str))
                        {
                            // The bar is refreshed on every 150th folder pushed, starting with the
                            // first one. This keeps the number of BeginInvoke calls small.
                            if (counter % 150 == 0)
                            {
                                currentDirDepth = dirs.Count;
                                this.BeginInvoke(searchMotion);
                            }
                            counter++;
                        }
                    }
                }
            }
            return filesArray;   // return to here when completed
        }

        /// <summary>
        /// Pushes the folder only when its Hidden attribute is clear. The return value tells the
        /// caller whether the folder counts toward the progress counter.
        /// </summary>
        private bool PushIfNotHidden(DirectoryInfo dirinfo, Stack<string> dirs, string str)
        {
            if ((dirinfo.Attributes & System.IO.FileAttributes.Hidden) != System.IO.FileAttributes.Hidden)
            {
                dirs.Push(str);
                return true;
            }
            return false;
        }
    }
}
