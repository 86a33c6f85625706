/*
 * Edits three flags of the shared RecallGlobalSetting singleton. On Load it fills the controls
 * from the singleton, and ValidateBeforeSave copies them back. chkUseLifeCard is data-bound to
 * UseLifeCard with OnPropertyChanged, so ticking it changes the singleton at once. The environment
 * choice and the opt-out flag reach the singleton only when ValidateBeforeSave is called.
 * Throughout, gbEnvironment's enabled state follows chkUseLifeCard, and chkOptOutLCRegistration's
 * follows raStaging.
 */
namespace ClinicCoreSetting
{
    using System;
    using System.Windows.Forms;
    using Talmevik.Core.Setting;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using System.ComponentModel;
    using System.Drawing;

    /// The purpose of this control is to show LifeCard configuration
    /// user can enable LifeCard and change system setting
    public class LifeCardConfigCtrl : UserControl
    {
        #region Declare control form
        private IContainer components;
        private GroupBox groupBox2;
        private RadioButton raProduction;
        private RadioButton raStaging;
        private CheckBox chkUseLifeCard;
        private UltraGroupBox gbEnvironment;
        private UltraCheckEditor chkOptOutLCRegistration;
        private PictureBox picLifeCardLogo;
        #endregion

        public LifeCardConfigCtrl()
        {
            InitializeComponent();
        }

        /// disable or enable LifeCard setting group
        private void EnableLifeCard()
        {
            // Turning gbEnvironment off also turns off the two radio buttons and the opt-out box
            // inside it, so the environment can only be changed while chkUseLifeCard is ticked.
            gbEnvironment.Enabled = chkUseLifeCard.Checked;
        }

        /// <summary>
        /// Copies rather than checks: raProduction alone decides UseLCProductionEnvironment, so
        /// with raStaging selected the stored value is false; UseLifeCard is already kept current
        /// by the binding and is only set again here.
        /// </summary>
        public void ValidateBeforeSave()
        {
            RecallGlobalSetting recallGlobalSetting = RecallGlobalSetting.Instance;
            recallGlobalSetting.UseLifeCard = chkUseLifeCard.Checked;
            recallGlobalSetting.UseLCProductionEnvironment = raProduction.Checked;
            recallGlobalSetting.UseOptOutLCRegistration = chkOptOutLCRegistration.Checked;
        }

        /// initialize value
        private void LifeCardConfigCtrl_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            // Stops when the control runs inside the designer's process but DesignMode is not set,
            // so no binding to the live singleton is made there.
            if (Application.ExecutablePath.EndsWith("devenv.exe"))
                return;

            RecallGlobalSetting recallGlobalSetting = RecallGlobalSetting.Instance;
            chkUseLifeCard.DataBindings.Add("Checked", recallGlobalSetting, "UseLifeCard", false, DataSourceUpdateMode.OnPropertyChanged);
            // Called directly because the binding raises no CheckedChanged when UseLifeCard is
            // false, the box's starting value.
            EnableLifeCard();

            raProduction.Checked = recallGlobalSetting.UseLCProductionEnvironment;
            raStaging.Checked = !recallGlobalSetting.UseLCProductionEnvironment;
            // Repeats raStaging_CheckedChanged's rule, since leaving raStaging unchecked, its
            // starting state, raises no event.
            chkOptOutLCRegistration.Enabled = raStaging.Checked;

            chkOptOutLCRegistration.Checked = RecallGlobalSetting.Instance.UseOptOutLCRegistration;
        }

        /// when LifeCard check box is changed, 
        /// need to enable or disable setting group
        private void chkUseLifeCard_CheckedChanged(object sender, EventArgs e)
        {
            EnableLifeCard();
        }

        private void raStaging_CheckedChanged(object sender, EventArgs e)
        {
            chkOptOutLCRegistration.Enabled = raStaging.Checked; 
        }

        private void picLifeCardLogo_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.lifecard.com");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LifeCardConfigCtrl));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picLifeCardLogo = new System.Windows.Forms.PictureBox();
            this.gbEnvironment = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkOptOutLCRegistration = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.raProduction = new System.Windows.Forms.RadioButton();
            this.raStaging = new System.Windows.Forms.RadioButton();
            this.chkUseLifeCard = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLifeCardLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbEnvironment)).BeginInit();
            this.gbEnvironment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOptOutLCRegistration)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.picLifeCardLogo);
            this.groupBox2.Controls.Add(this.gbEnvironment);
            this.groupBox2.Controls.Add(this.chkUseLifeCard);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(493, 237);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "LifeCard";
            // 
            // picLifeCardLogo
            // 
            this.picLifeCardLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLifeCardLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLifeCardLogo.Image")));
            this.picLifeCardLogo.Location = new System.Drawing.Point(173, 19);
            this.picLifeCardLogo.Name = "picLifeCardLogo";
            this.picLifeCardLogo.Size = new System.Drawing.Size(146, 59);
            this.picLifeCardLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLifeCardLogo.TabIndex = 6;
            this.picLifeCardLogo.TabStop = false;
            this.picLifeCardLogo.Click += new System.EventHandler(this.picLifeCardLogo_Click);
            // 
            // gbEnvironment
            // 
            this.gbEnvironment.Controls.Add(this.chkOptOutLCRegistration);
            this.gbEnvironment.Controls.Add(this.raProduction);
            this.gbEnvironment.Controls.Add(this.raStaging);
            this.gbEnvironment.Enabled = false;
            this.gbEnvironment.Location = new System.Drawing.Point(43, 123);
            this.gbEnvironment.Name = "gbEnvironment";
            this.gbEnvironment.Size = new System.Drawing.Size(407, 85);
            this.gbEnvironment.TabIndex = 5;
            this.gbEnvironment.Text = "Environment";
            // 
            // chkOptOutLCRegistration
            // 
            this.chkOptOutLCRegistration.AutoSize = true;
            this.chkOptOutLCRegistration.Enabled = false;
            this.chkOptOutLCRegistration.Location = new System.Drawing.Point(50, 47);
            this.chkOptOutLCRegistration.Name = "chkOptOutLCRegistration";
            this.chkOptOutLCRegistration.Size = new System.Drawing.Size(200, 17);
            this.chkOptOutLCRegistration.TabIndex = 4;
            this.chkOptOutLCRegistration.Text = "Enable opt-out LifeCard registration";
            // 
            // raProduction
            // 
            this.raProduction.AutoSize = true;
            this.raProduction.Checked = true;
            this.raProduction.Location = new System.Drawing.Point(288, 24);
            this.raProduction.Name = "raProduction";
            this.raProduction.Size = new System.Drawing.Size(76, 17);
            this.raProduction.TabIndex = 3;
            this.raProduction.TabStop = true;
            this.raProduction.Text = "Production";
            this.raProduction.UseVisualStyleBackColor = true;
            // 
            // raStaging
            // 
            this.raStaging.AutoSize = true;
            this.raStaging.Location = new System.Drawing.Point(32, 24);
            this.raStaging.Name = "raStaging";
            this.raStaging.Size = new System.Drawing.Size(61, 17);
            this.raStaging.TabIndex = 2;
            this.raStaging.Text = "Staging";
            this.raStaging.UseVisualStyleBackColor = true;
            this.raStaging.CheckedChanged += new System.EventHandler(this.raStaging_CheckedChanged);
            // 
            // chkUseLifeCard
            // 
            this.chkUseLifeCard.AutoSize = true;
            this.chkUseLifeCard.Location = new System.Drawing.Point(45, 100);
            this.chkUseLifeCard.Name = "chkUseLifeCard";
            this.chkUseLifeCard.Size = new System.Drawing.Size(101, 17);
            this.chkUseLifeCard.TabIndex = 1;
            this.chkUseLifeCard.Text = "Enable LifeCard";
            this.chkUseLifeCard.UseVisualStyleBackColor = true;
            this.chkUseLifeCard.CheckedChanged += new System.EventHandler(this.chkUseLifeCard_CheckedChanged);
            // 
            // LifeCardConfigCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "LifeCardConfigCtrl";
            this.Size = new System.Drawing.Size(493, 252);
            this.Load += new System.EventHandler(this.LifeCardConfigCtrl_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLifeCardLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbEnvironment)).EndInit();
            this.gbEnvironment.ResumeLayout(false);
            this.gbEnvironment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOptOutLCRegistration)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
