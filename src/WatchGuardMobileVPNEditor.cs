/*
 * Edits the WatchGuard profile name and wait delay and converts them to and from XML through
 * WatchGuardMobileVPNConfiguration. LoadInControls records the mode and fills both controls.
 * SaveFromControls writes a fresh configuration from them. CanSaveFromControls blocks an empty
 * profile name. SetControlStates and RefreshVPNList do nothing, and UseCredentialRepository is
 * stored but never read in this control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn;
using System.Drawing;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    [ToolboxItem(false)]
    public class WatchGuardMobileVPNEditor : UserControl, IVPNEditorUserControl3
    {
        /// <summary>
        /// Stays Invalid until LoadInControls sets it.
        /// </summary>
        private SessionAddOnEditMode mode = SessionAddOnEditMode.Invalid;
        private PictureBox imLogo;
        private Label lblProfileName;
        private TextBox txtProfileName;
        private Label lblWaitDelay;
        private NumericUpDown numWaitDelay;
        private IContainer components = null;

        public WatchGuardMobileVPNEditor()
        {
            this.InitializeComponent();
            this.imLogo.Image = Resources.WatchGuardMobileVPNLarge;
        }

        /// <summary>
        /// This method returns the default name if one is needed
        /// </summary>
        public string DefaultName
        {
            get {
                // The profile name is used exactly as typed, with no trimming.
                return txtProfileName.Text;
            }
        }

        public bool UseCredentialRepository { get; set; }

        /// <summary>
        /// This method indicates if the controls are in a valid state to be saved, Return true to indicate the controls are ready to save.
        /// Display an error message to let the user know the fields are invalid.
        /// </summary>
        public bool CanSaveFromControls()
        {
            // A profile name is required in every mode.
            if (string.IsNullOrEmpty(txtProfileName.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgServerIsRequired);
                return false;
            }
            return true;
        }

        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            this.mode = sessionMode;

            WatchGuardMobileVPNConfiguration config = WatchGuardMobileVPNConfiguration.FromXml(xml);
            txtProfileName.Text = config.ProfileName;
            // numWaitDelay keeps the NumericUpDown default range of 0 to 100, so a stored delay of
            // 150 throws here.
            numWaitDelay.Value = config.WaitDelay;
        }

        public void RefreshVPNList()
        {
        }

        public string SaveFromControls()
        {
            WatchGuardMobileVPNConfiguration config = new WatchGuardMobileVPNConfiguration();

            config.ProfileName = txtProfileName.Text;
            // The value is in seconds. Zero makes Open and Close skip their final wait.
            config.WaitDelay = (int)numWaitDelay.Value;

            return config.ToXml();
        }

        public void SetControlStates()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// numWaitDelay starts at 15, matching the configuration default until LoadInControls
        /// replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProfileName = new Label();
            this.txtProfileName = new TextBox();
            this.imLogo = new PictureBox();
            this.lblWaitDelay = new Label();
            this.numWaitDelay = new NumericUpDown();
            ((ISupportInitialize)(this.imLogo)).BeginInit();
            ((ISupportInitialize)(this.numWaitDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProfileName
            // 
            this.lblProfileName.AutoSize = true;
            this.lblProfileName.Location = new Point(64, 20);
            this.lblProfileName.Name = "lblProfileName";
            this.lblProfileName.Size = new Size(65, 13);
            this.lblProfileName.TabIndex = 0;
            this.lblProfileName.Text = "Profile name";
            // 
            // txtProfileName
            // 
            this.txtProfileName.Location = new Point(161, 16);
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.Size = new Size(215, 20);
            this.txtProfileName.TabIndex = 1;
            // 
            // imLogo
            // 
            this.imLogo.BackColor = Color.Transparent;
            this.imLogo.Location = new Point(16, 16);
            this.imLogo.Name = "imLogo";
            this.imLogo.Size = new Size(32, 32);
            this.imLogo.TabIndex = 14;
            this.imLogo.TabStop = false;
            // 
            // lblWaitDelay
            // 
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new Point(64, 44);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new Size(57, 13);
            this.lblWaitDelay.TabIndex = 105;
            this.lblWaitDelay.Text = "Wait delay";
            // 
            // numWaitDelay
            // 
            this.numWaitDelay.Location = new Point(161, 42);
            this.numWaitDelay.Name = "numWaitDelay";
            this.numWaitDelay.Size = new Size(63, 20);
            this.numWaitDelay.TabIndex = 104;
            this.numWaitDelay.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // WatchGuardMobileVPNEditor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.lblWaitDelay);
            this.Controls.Add(this.numWaitDelay);
            this.Controls.Add(this.txtProfileName);
            this.Controls.Add(this.imLogo);
            this.Controls.Add(this.lblProfileName);
            this.Name = "WatchGuardMobileVPNEditor";
            this.Size = new Size(404, 109);
            ((ISupportInitialize)(this.imLogo)).EndInit();
            ((ISupportInitialize)(this.numWaitDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
