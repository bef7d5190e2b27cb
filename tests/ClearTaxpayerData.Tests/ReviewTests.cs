/*
 * Seeds an installation's tax database through Harness.TaxDatabase and checks the review list of
 * returns: its content and order, the effect of Continue, Exit and --nowarnings, and the stop when
 * the database cannot be read. Each test works in its own temporary folder. The installation there
 * is named after the current year and holds one ack file, which shows whether clearing ran. The
 * last test checks TinInfoComparer directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ClearTaxpayerData.Tests
{
    public class ReviewTests
    {
        /// <summary>
        /// Three returns are seeded. Only the one with a value in the third taxrtn column is absent
        /// from the expected review list, and only 123456789 also gets an rtnset row.
        /// </summary>
        const string Returns = "INSERT INTO taxrtn VALUES ('123456789', 'US', NULL), ('987654321', 'US', NULL), ('555443333', 'US', '2026-02-01');"
            + " INSERT INTO rtnset VALUES ('123456789', 0);"
            + " INSERT INTO person VALUES ('123456789', 'Elizabeth', 'Zeta'), ('987654321', 'Ann', 'Adams'), ('555443333', 'Carl', 'Accepted');";

        readonly string root = Harness.NewFolder();
        readonly string installation;
        readonly List<string> dialogLines = new List<string>();

        public ReviewTests()
        {
            installation = Path.Combine(root, "TaxWise " + DateTime.Now.Year);
            Harness.MakeFiles(installation, "ACK/a.ack");
        }

        [Fact]
        public void ListsTheReturnsNotAcceptedByNameAndContinueClears()
        {
            Harness.TaxDatabase(installation, Returns);
            List<string> lines = Harness.Run(new[] { installation }, DialogResult.OK, dialogLines);
            // Rows show the TIN with dashes and the first name cut to eight characters, so
            // Elizabeth becomes Elizabet, and the last names start in one column. Trailing spaces
            // are trimmed before comparing, and Adams comes before Zeta.
            Assert.Equal(new[] { "Returns to be Deleted for the " + installation + " Taxwise Installation", "987-65-4321  Ann      Adams", "123-45-6789  Elizabet Zeta" }, dialogLines.Select(line => line.TrimEnd()));
            Assert.False(File.Exists(Path.Combine(installation, "ACK/a.ack")));
            Assert.Equal("Completed Deleting Files", lines.Last());
        }

        [Fact]
        public void ExitStopsBeforeAnythingIsDeleted()
        {
            string later = Path.Combine(root, "TaxWise 2019");
            Harness.MakeFiles(root, "TaxWise 2019/ACK/b.ack", "bu/backup.001");
            Harness.TaxDatabase(installation, Returns);
            List<string> lines = Harness.Run(new[] { installation, later, "--backup", Path.Combine(root, "bu") }, DialogResult.Cancel, dialogLines);
            Assert.Equal("Stopping by User Request", lines.Last());
            // Exit on the first installation's review must stop the run before the second
            // installation and the backup folder are even reported.
            Assert.DoesNotContain(lines, line => line.Contains(later) || line.Contains("Backups"));
            Assert.All(new[] { "TaxWise " + DateTime.Now.Year + "/ACK/a.ack", "TaxWise 2019/ACK/b.ack", "bu/backup.001" }, file => Assert.True(File.Exists(Path.Combine(root, file)), file));
        }

        [Fact]
        public void NoWarningsClearsWithoutTheReview()
        {
            Harness.TaxDatabase(installation, Returns);
            List<string> lines = Harness.Run(new[] { "--nowarnings", installation }, DialogResult.Cancel, dialogLines);
            Assert.Empty(dialogLines);
            Assert.False(File.Exists(Path.Combine(installation, "ACK/a.ack")));
            Assert.Equal("Completed Deleting Files", lines.Last());
        }

        [Theory]
        [InlineData("DROP TABLE rtnset;")]
        [InlineData(Returns + " DROP TABLE person;")]
        public void ADatabaseThatCannotBeReadStopsBeforeAnythingIsDeleted(string sql)
        {
            // Either missing table makes the read fail, which must stop the run with no dialog and
            // no deletion.
            Harness.TaxDatabase(installation, sql);
            List<string> lines = Harness.Run(new[] { installation }, DialogResult.OK, dialogLines);
            Assert.Empty(dialogLines);
            Assert.True(File.Exists(Path.Combine(installation, "ACK/a.ack")));
            Assert.Equal("Stopping by User Request", lines.Last());
        }

        [Fact]
        public void AnInstallationWithoutDatabaseIsReportedAndCleared()
        {
            // No database is seeded here; the run still completes with Cancel as the answer, and
            // the ack file is cleared.
            List<string> lines = Harness.Run(new[] { installation }, DialogResult.Cancel, dialogLines);
            Assert.Contains("TaxWise Database is empty on " + installation, lines);
            Assert.False(File.Exists(Path.Combine(installation, "ACK/a.ack")));
            Assert.Equal("Completed Deleting Files", lines.Last());
        }

        [Fact]
        public void ReturnsAreOrderedByLastNameThenFirstName()
        {
            List<TinInfo> returns = new List<TinInfo>
            {
                new TinInfo("1", "Bob", "Zeta"),
                new TinInfo("2", "Bob", "Adams"),
                new TinInfo("3", "Ann", "Zeta"),
            };
            // The expected TINs are 2, 3, 1: Adams first, then the two Zetas ordered by first
            // name.
            returns.Sort(new TinInfoComparer());
            Assert.Equal(new[] { "2", "3", "1" }, returns.Select(r => r.Tin));
        }
    }
}
