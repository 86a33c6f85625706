namespace ClinicCoreSetting.Tests
{
    using System.IO;
    using System.Windows.Forms;
    using Xunit;

    public class RunSqlScriptTests : ClinicTest
    {
        private readonly frmRunSQLScript _form = new frmRunSQLScript();

        public RunSqlScriptTests()
        {
            _form.Show();
            Sql("DROP TABLE IF EXISTS Visit; CREATE TABLE Visit (Id INTEGER, Note NVARCHAR(50))");
        }

        [Fact]
        public void ScriptLoadedFromFileIsSplitAtGoAndRunOnTheChosenCatalog()
        {
            var file = Path.Combine(Base, "script.sql");
            File.WriteAllLines(file, new[]
            {
                "/* visits */", "INSERT INTO Visit VALUES (1, 'first')", "go", "",
                "-- the second", "INSERT INTO Visit", "  VALUES (2, 'second')", "GO", "UPDATE Visit SET Note = 'done'"
            });
            Call(_form, "loadFromFile", file);

            Assert.Equal(new[] { "The script run finished!" }, Run(false));
            Assert.Equal(2, Sql("SELECT COUNT(*) FROM Visit WHERE Note = 'done'"));
        }

        [Theory]
        [InlineData(true, 0)]
        [InlineData(false, 1)]
        public void AnErrorIsShownAndStoppingRollsBackOnlyInTransactionMode(bool transaction, int kept)
        {
            _form.tbScript.Text = "INSERT INTO Visit VALUES (1, 'first')\r\nGO\r\nINSERT INTO Missing VALUES (2)\r\nGO\r\nINSERT INTO Visit VALUES (3, 'third')";

            var shown = Run(transaction);

            Assert.Contains("no such table: Missing", shown[0]);
            Assert.Equal("Click Yes to continue the process. NO to cancel", shown[1]);
            Assert.Equal(kept, Sql("SELECT COUNT(*) FROM Visit"));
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
