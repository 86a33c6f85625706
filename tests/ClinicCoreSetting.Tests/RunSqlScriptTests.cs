/*
 * Drives the script-running form through its Run button against the test SQL server. It checks
 * that a script is split into batches at GO lines, that a failing batch's error is shown, and how
 * transaction mode decides which rows are kept. Each test starts from a freshly created, empty
 * Visit table, and Run answers every message box with No.
 */
namespace ClinicCoreSetting.Tests
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Xunit;

    public class RunSqlScriptTests : ClinicTest
    {
        private readonly frmRunSQLScript _form = new frmRunSQLScript();

        public RunSqlScriptTests()
        {
            // Showing the form runs its Load handler before the tests use its controls.
            _form.Show();
            Sql("DROP TABLE IF EXISTS Visit; CREATE TABLE Visit (Id INTEGER, Note NVARCHAR(50))");
        }

        [Fact]
        public void ScriptLoadedFromFileIsSplitAtGoAndRunOnTheChosenCatalog()
        {
            var file = Path.Combine(Base, "script.sql");
            File.WriteAllLines(file, new[]
            {
                "/* visits", "   of the day */", "INSERT INTO Visit VALUES (1, 'first')", "go", "",
                "-- the second", "INSERT INTO Visit", "  VALUES (2, 'second  visit')", "GO", "UPDATE Visit SET Note = 'done' WHERE Id = 1"
            });
            // The file mixes a block comment, a line comment, lower- and upper-case GO, a blank
            // line and a statement over two lines. The double space in 'second  visit' checks that
            // text inside a batch reaches the server unchanged.
            Call(_form, "loadFromFile", file);

            Assert.Equal(new[] { "The script run finished!" }, Run(false));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM Visit WHERE Note = 'done'"));
            Assert.Equal("second  visit", Sql("SELECT Note FROM Visit WHERE Id = 2"));
        }

        [Theory]
        [InlineData(true, 0)]
        [InlineData(false, 1)]
        public void AnErrorIsShownAndStoppingRollsBackOnlyInTransactionMode(bool transaction, int kept)
        {
            // The middle of three batches fails and No stops the run. In transaction mode the
            // first insert is rolled back, leaving 0 rows. Without a transaction that insert
            // stays, leaving 1 row, and the third batch never runs.
            _form.tbScript.Text = "INSERT INTO Visit VALUES (1, 'first')\r\nGO\r\nINSERT INTO Missing VALUES (2)\r\nGO\r\nINSERT INTO Visit VALUES (3, 'third')";

            var shown = Run(transaction);

            Assert.Contains("no such table: Missing", shown[0]);
            Assert.Equal("Click Yes to continue the process. NO to cancel", shown[1]);
            Assert.Equal(kept, Sql("SELECT COUNT(*) FROM Visit"));
        }

        [Fact]
        public void AFailedLastBatchIsShownAndRollsBackTheTransaction()
        {
            _form.tbScript.Text = "INSERT INTO Visit VALUES (1, 'first')\r\nGO\r\nINSERT INTO Missing VALUES (2)";
            // With the failing batch last, the error is the only message: no prompt to continue is
            // shown.
            Assert.Contains("no such table: Missing", Assert.Single(Run(true)));
            // A transaction left open would keep the table locked for this write.
            Sql("INSERT INTO Visit VALUES (4, 'after')");
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM Visit"));

            // A procedure call after the last GO is run as one, so its error names the batch.
            _form.tbScript.Text = "INSERT INTO Visit VALUES (5, 'fifth')\r\nGO\r\nEXEC CountVisits";
            Assert.EndsWith(Environment.NewLine + "EXEC CountVisits", Assert.Single(Run(true)));
        }

        /// <summary>
        /// Runs the script on the Demographic catalog, answering No to going on after an error.
        /// </summary>
        private string[] Run(bool transaction)
        {
            Field<CheckBox>(_form, "chkTrans").Checked = transaction;
            return Modal(() => Field<Button>(_form, "btnRunScript").PerformClick(), null, DialogResult.No).ToArray();
        }
    }
}
