/*
 * Builds a fresh TaxWise 2019 installation holding files the clearing must remove and files it
 * must leave. It runs the program on it normally or with --preview, then checks both the files on
 * disk and the per-file status lines. The last test checks only how CreateStatusWindow refuses bad
 * command lines.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ClearTaxpayerData.Tests
{
    public class ClearingTests
    {
        /// <summary>
        /// All file names here are distinct, so AssertListed can match each one by its name alone.
        /// </summary>
        static readonly string[] Cleared = { "ACK/a.ack", "ACK/PRINTED/p.prn", "MAILBOX/m.msg", "EXPORT/e.exp", "DATABASE/T.DBF", "DATABASE/T.CDX", "DATABASE/other.dat", "DATABASE/NOTES/n.txt", "USERS/someone/ret.r19" };
        // The zip stands under both spellings of the mailbox folder, which Windows takes for one.
        static readonly string[] Kept = { "DATABASE/center.dat", "DATABASE/Center.dat", "MAILBOX/z.zip", "mailbox/z.zip", "USERS/someone/u.ini", "USERS/training/tr.r19" };

        static string Installation()
        {
            string installation = Path.Combine(Harness.NewFolder(), "TaxWise 2019");
            Harness.MakeFiles(installation, Cleared.Concat(Kept).ToArray());
            return installation;
        }

        static void AssertListed(List<string> lines, string prefix)
        {
            // Counting the prefixed lines catches extra ones, e.g. a kept file listed as well,
            // which the per-file check below would miss.
            Assert.Equal(Cleared.Length, lines.Count(line => line.StartsWith(prefix)));
            Assert.All(Cleared, file => Assert.Contains(lines, line => line.StartsWith(prefix) && line.EndsWith(Path.GetFileName(file))));
            Assert.Equal("Completed Deleting Files", lines.Last());
        }

        [Fact]
        public void ClearsTheFilesTheRulesSelectAndKeepsTheRest()
        {
            string installation = Installation();
            List<string> lines = Harness.Run(new[] { installation }, DialogResult.OK, new List<string>());
            AssertListed(lines, "Deleted: ");
            Assert.All(Cleared, file => Assert.False(File.Exists(Path.Combine(installation, file)), file));
            // Kept files, such as the training user's return and both spellings of center.dat,
            // must survive.
            Assert.All(Kept, file => Assert.True(File.Exists(Path.Combine(installation, file)), file));
        }

        [Fact]
        public void PreviewListsTheSameFilesAndDeletesNothing()
        {
            string installation = Installation();
            List<string> lines = Harness.Run(new[] { "--preview", installation }, DialogResult.OK, new List<string>());
            AssertListed(lines, "Preview Would be deleted: ");
            // Preview must leave every file in place, whether it is cleared or kept.
            Assert.All(Cleared.Concat(Kept), file => Assert.True(File.Exists(Path.Combine(installation, file)), file));
        }

        [Fact]
        public void SaveToAFileWritesTheStatusLinesOnClose()
        {
            string log = Path.Combine(Harness.NewFolder(), "status.log");
            // atEnd replaces the harness's Close, so Run returns only once this OK click leads the
            // window to close; the log must then hold exactly the status lines.
            List<string> lines = Harness.Run(new[] { "--preview", Installation() }, DialogResult.OK, new List<string>(), window =>
            {
                Harness.Field<CheckBox>(window, "checkBoxSave").Checked = true;
                Harness.Field<SaveFileDialog>(window, "saveFileDialog1").FileName = log;
                Harness.Field<Button>(window, "buttonOK").PerformClick();
            });
            Assert.Equal(lines, File.ReadAllLines(log));
        }

        [Fact]
        public void AnUnknownOptionOrABackupWithoutFolderIsRefused()
        {
            Assert.Null(Program.CreateStatusWindow(new[] { "TaxWise 2019", "--backup" }));
            // A --backup followed by an option misses the --backup branch and is caught by the
            // unknown-option refusal.
            Assert.Null(Program.CreateStatusWindow(new[] { "--backup", "--preview", "TaxWise 2019" }));
            Assert.Null(Program.CreateStatusWindow(new[] { "--delete-all", "TaxWise 2019" }));
        }
    }
}
