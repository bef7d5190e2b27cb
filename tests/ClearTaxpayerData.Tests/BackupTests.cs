/*
 * Runs the program with --backup on a fresh temporary folder holding three backup files at
 * different depths and in different letter cases, plus one inside a folder whose name starts with
 * a dot. Each test then checks which files survive, what the confirmation list showed and the last
 * status line.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ClearTaxpayerData.Tests
{
    public class BackupTests
    {
        readonly string root = Harness.NewFolder();
        readonly string[] visible;
        readonly string hidden;

        public BackupTests()
        {
            visible = new[] { "a/backup.001", "a/b/BACKUP.LZH", "c/d/e/backup.opt" }.Select(file => Path.Combine(root, file)).ToArray();
            // Every test that checks this file expects it to survive.
            hidden = Path.Combine(root, "c/.hidden/backup.end");
            Harness.MakeFiles(root, visible.Concat(new[] { hidden }).ToArray());
        }

        [Fact]
        public void NoWarningsDeletesVisibleBackupsWithoutAsking()
        {
            List<string> dialogLines = new List<string>();
            // Cancel is the answer given, so an empty dialogLines shows that no list was ever
            // opened.
            List<string> lines = Harness.Run(new[] { "--nowarnings", "--backup", root }, DialogResult.Cancel, dialogLines);
            Assert.Empty(dialogLines);
            Assert.All(visible, file => Assert.False(File.Exists(file), file));
            Assert.True(File.Exists(hidden));
            Assert.Equal("Completed Deleting Files", lines.Last());
        }

        [Fact]
        public void ContinueOnTheListDeletesTheListedBackups()
        {
            List<string> dialogLines = new List<string>();
            List<string> lines = Harness.Run(new[] { "--backup", root }, DialogResult.OK, dialogLines);
            // Skip(1) drops the dialog title, which the harness records first; both sides are
            // sorted because the listing order is not checked.
            Assert.Equal(visible.OrderBy(file => file), dialogLines.Skip(1).OrderBy(file => file));
            Assert.All(visible, file => Assert.False(File.Exists(file), file));
            Assert.True(File.Exists(hidden));
            Assert.Equal("Completed Deleting Files", lines.Last());
        }

        [Fact]
        public void AMissingBackupFolderIsReportedAsHoldingNoBackups()
        {
            string missing = Path.Combine(root, "missing");
            List<string> lines = Harness.Run(new[] { "--backup", missing }, DialogResult.OK, new List<string>());
            // Only the last two status lines are compared, so earlier lines may vary.
            Assert.Equal(new[] { "No Backup Files on " + missing, "Completed Deleting Files" }, lines.Skip(lines.Count - 2));
        }

        [Fact]
        public void ExitOnTheListStopsAndDeletesNone()
        {
            List<string> lines = Harness.Run(new[] { "--backup", root }, DialogResult.Cancel, new List<string>());
            Assert.Equal("Stopping by User Request", lines.Last());
            // Exit on the list leaves all three visible backups in place.
            Assert.All(visible, file => Assert.True(File.Exists(file), file));
        }
    }
}
