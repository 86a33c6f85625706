/*
 * Runs a SQL script from tbScript against one of three configured catalogs. btnRunScript_Click
 * splits the text into batches at lines holding only GO, dropping blank lines, lines starting with
 * -- and block comments that begin a line. It then points SqlConnectionObject at the chosen
 * catalog through SetConnectionString and runs the batches in order. With chkTrans ticked, all
 * batches share one connection and a transaction that is committed or rolled back at the end;
 * otherwise each batch runs on its own. After a batch reports failure, the user is asked whether
 * to go on. loadFromFile appends a file's lines to tbScript.
 */
namespace ClinicCoreSetting
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Talmevik.Core.Setting;
    using Talmevik.Winform;
    using Talmevik.Common.Utility;


    public class frmRunSQLScript : Form
    {
        private IContainer components;
        private OpenFileDialog FileDialog;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnRunScript;
        private Button btnLoadFromFile;
        private CheckBox chkTrans;
        private Label lblTable;
        private ComboBox cboDatabase;
        private Label lblDemographicCatalog;
        public TextBox tbScript;

        public frmRunSQLScript()
        {
            this.InitializeComponent();
        }

        private void btnLoadFromFile_Click(object sender, EventArgs e)
        {
            if (this.FileDialog.ShowDialog() == DialogResult.OK)
            {
                this.loadFromFile(this.FileDialog.FileName);
            }
        }

        private void btnRunScript_Click(object sender, EventArgs e)
        {
            new CursorEx();
            if (this.tbScript.Text.Trim() == string.Empty)
            {
                return;
            }
            else
            {
                // Starts true so the first batch runs without a prompt; after that, each batch's
                // result decides whether the next one asks Yes/No.
                var succeeded = true;
                var batch = "";
                var commands = new ArrayList();
                var inComment = false;
                foreach (var line in this.tbScript.Lines)
                {
                    // A block comment's lines are dropped up to the one that closes it.
                    if (inComment || line.Trim().StartsWith("/*"))
                    {
                        inComment = !line.Contains("*/");
                        continue;
                    }
                    // A line matches GO in any case and with any surrounding whitespace; it ends
                    // the current batch and is never sent itself.
                    if (!line.ToUpper().Trim().Equals("GO"))
                    {
                        if (!line.Trim().StartsWith("--") && !line.Trim().Equals(string.Empty))
                        {
                            // Each kept line is prefixed with a line break, so every batch begins
                            // with one until it is trimmed.
                            batch = batch + Environment.NewLine + line;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Collapses each run of spaces and tabs to one space, e.g. "A \t  B"
                        // becomes "A B", but leaves quoted literals as they are, since their text
                        // is data.
                        batch = Regex.Replace(batch.Trim(), "('[^']*')|[ \t]+", m => m.Groups[1].Success ? m.Value : " ");
                        // A GO with nothing before it, or repeated GO lines, adds no empty batch.
                        if (!batch.Equals(string.Empty))
                        {
                            commands.Add(batch);
                        }
                        batch = ""; // Clear previous command after added to command list
                    }
                }
                // The text after the last GO is trimmed, not collapsed, so that it does not begin
                // with a line break and an EXEC there is still seen.
                if (!batch.Equals(""))
                {
                    commands.Add(batch.Trim());
                }
                // Runs before either path; with an empty database box, the connection string built
                // earlier is kept.
                this.SetConnectionString();
                if (this.chkTrans.Checked)
                {
                    var conn = SqlConnectionObject.OpenConection();
                    SqlConnectionObject.StartNewTransaction(conn);
                    foreach (string cmd in commands)
                    {
                        try
                        {
                            // Yes resets the flag and runs the current batch inside the same
                            // transaction; No rolls back everything done so far.
                            if (!succeeded)
                            {
                                if (
                                    MessageBox.Show("Click Yes to continue the process. NO to cancel", "Error",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    SqlConnectionObject.Rollback();
                                    return;
                                }
                                succeeded = true;
                            }
                            // The status label shows only a batch's first line, e.g. "Running
                            // UPDATE t ..." for a batch whose first line is "UPDATE t";
                            // single-line batches are shown whole.
                            if (cmd.IndexOf(Environment.NewLine) > 0)
                            {
                                this.lblTable.Text = "Running " + cmd.Substring(0, cmd.IndexOf(Environment.NewLine)) +
                                                     " ...";
                            }
                            else
                            {
                                this.lblTable.Text = "Running " + cmd.Replace(Environment.NewLine, "") + " ...";
                            }
                            // Batches starting with EXEC in any case, EXECUTE included, are run
                            // for a single value, and a returned "0" counts as failure, while a
                            // null result leaves the previous flag. A batch shorter than four
                            // characters makes Substring throw, which the catch below handles.
                            if (cmd.Substring(0, 4).ToUpper().Equals("EXEC"))
                            {
                                var result = SqlConnectionObject.ReturnSingleField(cmd, conn);
                                if (result != null)
                                {
                                    succeeded = !result.ToString().Equals("0");
                                }
                            }
                            else
                            {
                                succeeded = SqlConnectionObject.RunNonQuery(cmd, conn);
                            }
                            // Lets the form repaint the status label between batches.
                            Application.DoEvents();
                        }
                        catch (Exception ex)
                        {
                            // Any exception ends the run at once: it shows the message with the
                            // failing batch's text and rolls back the whole transaction.
                            GeneralUtils.ShowErrorMessage(ex.Message + Environment.NewLine + cmd, Talmevik.Common.eErrroLevel.ERROR);
                            SqlConnectionObject.Rollback();
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                    // Commits only when the last command reported success, and otherwise rolls
                    // back, as No does after a failure.
                    if (succeeded)
                    {
                        SqlConnectionObject.Commit();
                    }
                    else
                    {
                        SqlConnectionObject.Rollback();
                    }
                }
                else
                {
                    // Without a transaction, no rollback is issued, so batches that ran before a
                    // failure, a No answer or an exception stay applied.
                    foreach (string cmd in commands)
                    {
                        try
                        {
                            if (!succeeded &&
                                (MessageBox.Show("Click Yes to continue the process. NO to cancel", "Error",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
                            {
                                return;
                            }
                            if (cmd.IndexOf(Environment.NewLine) > 0)
                            {
                                this.lblTable.Text = "Running " + cmd.Substring(0, cmd.IndexOf(Environment.NewLine)) +
                                                     " ...";
                            }
                            else
                            {
                                this.lblTable.Text = "Running " + cmd.Replace(Environment.NewLine, "") + " ...";
                            }
                            if (cmd.Substring(0, 4).ToUpper().Equals("EXEC"))
                            {
                                var result = SqlConnectionObject.ReturnSingleField(cmd, 0);
                                if (result != null)
                                {
                                    succeeded = !result.ToString().Equals("0");
                                }
                            }
                            else
                            {
                                succeeded = SqlConnectionObject.RunNonQuery(cmd, 0);
                            }
                            Application.DoEvents();
                        }
                        catch (Exception ex)
                        {
                            GeneralUtils.ShowErrorMessage(ex.Message + Environment.NewLine + cmd, Talmevik.Common.eErrroLevel.ERROR);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                }
                // The finish message appears only when the last batch succeeded.
                if (succeeded)
                {
                    MessageBox.Show("The script run finished!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return;
            }
        }

        /// <summary>
        /// Uses DatabaseSetting's data source and credentials with the catalog typed or chosen in
        /// cboDatabase; Trusted mode selects integrated security.
        /// </summary>
        private void SetConnectionString()
        {
            if (this.cboDatabase.Text != string.Empty)
            {
                var instance = DatabaseSetting.Instance;
                var integratedSecurity = instance.MNAuthenticateMode == eAuthenticateMode.Trusted;
                SqlConnectionObject.BuildConnectionString(instance.MNDataSource, this.cboDatabase.Text,
                    integratedSecurity, instance.MNSqlUsername, instance.MNSqlPassword);
            }
        }

        /// <summary>
        /// Appends to whatever tbScript already holds rather than replacing it, ending every line
        /// with "\r\n" whatever the file used; the box is hidden while lines are added and shown
        /// again on success or failure.
        /// </summary>
        private void loadFromFile(string fileName)
        {
            try
            {
                this.tbScript.Visible = false;
                var reader = File.OpenText(fileName);
                var line = reader.ReadLine();
                while (line != null)
                {
                    this.tbScript.AppendText(line + "\r\n");
                    line = reader.ReadLine();
                }
                reader.Close();
                this.tbScript.Visible = true;
            }
            catch (Exception exception)
            {
                this.tbScript.Visible = true;
                GeneralUtils.ShowErrorMessage(exception.Message, Talmevik.Common.eErrroLevel.ERROR);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmRunSQLScript_Load(object sender, EventArgs e)
        {
            // Offers the demographic, medical and medical-content catalogs, with the demographic
            // one chosen by default.
            this.cboDatabase.Items.Add(new ComboItem<string>(DatabaseSetting.Instance.MNDemographicCatalog));
            this.cboDatabase.Items.Add(new ComboItem<string>(DatabaseSetting.Instance.MNMedicalCatalog));
            this.cboDatabase.Items.Add(new ComboItem<string>(DatabaseSetting.Instance.MNMedicalContentCatalog));
            this.cboDatabase.Text = DatabaseSetting.Instance.MNDemographicCatalog;
        }

        /// <summary>
        /// Lays out tbScript across all six columns of the top row, with the status label, database
        /// box, transaction box and buttons in the fixed-height bottom row.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmRunSQLScript));
            this.FileDialog = new OpenFileDialog();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btnRunScript = new Button();
            this.btnLoadFromFile = new Button();
            this.chkTrans = new CheckBox();
            this.cboDatabase = new ComboBox();
            this.lblDemographicCatalog = new Label();
            this.lblTable = new Label();
            this.tbScript = new TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 87.52643f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.47357f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 94f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 137f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 91f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90f));
            this.tableLayoutPanel1.Controls.Add(this.btnRunScript, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnLoadFromFile, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkTrans, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboDatabase, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDemographicCatalog, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTable, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbScript, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0, 3, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29f));
            this.tableLayoutPanel1.Size = new Size(886, 498);
            this.tableLayoutPanel1.TabIndex = 33;
            this.btnRunScript.Anchor = AnchorStyles.Top;
            this.btnRunScript.FlatStyle = FlatStyle.System;
            this.btnRunScript.Location = new Point(798, 472);
            this.btnRunScript.Name = "btnRunScript";
            this.btnRunScript.Size = new Size(85, 23);
            this.btnRunScript.TabIndex = 4;
            this.btnRunScript.Text = "Run script";
            this.btnRunScript.UseVisualStyleBackColor = true;
            this.btnRunScript.Click += new EventHandler(this.btnRunScript_Click);
            this.btnLoadFromFile.Anchor = AnchorStyles.Top;
            this.btnLoadFromFile.FlatStyle = FlatStyle.System;
            this.btnLoadFromFile.Location = new Point(707, 472);
            this.btnLoadFromFile.Name = "btnLoadFromFile";
            this.btnLoadFromFile.Size = new Size(85, 23);
            this.btnLoadFromFile.TabIndex = 3;
            this.btnLoadFromFile.Text = "Load from file";
            this.btnLoadFromFile.UseVisualStyleBackColor = true;
            this.btnLoadFromFile.Click += new EventHandler(this.btnLoadFromFile_Click);
            this.chkTrans.Anchor = AnchorStyles.Left;
            this.chkTrans.AutoSize = true;
            this.chkTrans.Location = new Point(570, 475);
            this.chkTrans.Margin = new Padding(3, 3, 0, 3);
            this.chkTrans.Name = "chkTrans";
            this.chkTrans.Size = new Size(131, 17);
            this.chkTrans.TabIndex = 2;
            this.chkTrans.Text = "Run single transaction";
            this.chkTrans.UseVisualStyleBackColor = true;
            this.cboDatabase.Anchor = AnchorStyles.Left;
            this.cboDatabase.DisplayMember = "Name";
            this.cboDatabase.FormattingEnabled = true;
            this.cboDatabase.Location = new Point(476, 473);
            this.cboDatabase.Name = "cboDatabase";
            this.cboDatabase.Size = new Size(87, 21);
            this.cboDatabase.TabIndex = 1;
            this.cboDatabase.ValueMember = "Path";
            this.lblDemographicCatalog.Anchor = AnchorStyles.Left;
            this.lblDemographicCatalog.AutoSize = true;
            this.lblDemographicCatalog.Location = new Point(417, 477);
            this.lblDemographicCatalog.Name = "lblDemographicCatalog";

            this.lblDemographicCatalog.Size = new Size(53, 13);
            this.lblDemographicCatalog.TabIndex = 18;
            this.lblDemographicCatalog.Text = "Database";
            this.lblTable.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblTable.Location = new Point(3, 475);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new Size(408, 16);
            this.lblTable.TabIndex = 19;
            this.tableLayoutPanel1.SetColumnSpan(this.tbScript, 6);
            this.tbScript.Dock = DockStyle.Fill;
            this.tbScript.Location = new Point(3, 3);
            this.tbScript.Multiline = true;
            this.tbScript.Name = "tbScript";
            this.tbScript.ScrollBars = ScrollBars.Both;
            this.tbScript.Size = new Size(880, 463);
            this.tbScript.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(886, 498);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmRunSQLScript";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Run SQL Script";
            this.Load += new EventHandler(this.frmRunSQLScript_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
