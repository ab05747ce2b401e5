/*
 * Shows a small dialog that asks for an SMS passcode, with a button that makes the VPN client send
 * the codes. "Get SMS codes" starts a client process through CiscoAnyConnectVPNAddOn and waits. If
 * the process is still running, it sends the credentials, the second-password request and the
 * after-credentials input. It then pumps messages for about a second and kills the process if it
 * has not exited. OK is enabled only while the text box holds text, and Enter presses it. The
 * caller reads SmsPasscode after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn;
using SysDiag = System.Diagnostics;
using System.Threading;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Forms
{
    public class FrmCiscoAnyConnectVPNSecondPasswordSMSPrompt : Form
    {
        private CiscoAnyConnectVPNConfiguration configuration { get; set; }
        private Button butCancel;
        private Button butOk;
        private Button butGetSmsCodes;
        private TextBox txtSmsCode;
        private Label lblSmsCode;
        private IContainer components = null;

        public FrmCiscoAnyConnectVPNSecondPasswordSMSPrompt(CiscoAnyConnectVPNConfiguration configuration)
        {
            InitializeComponent();
            this.configuration = configuration;
            // OK stays disabled until a code is typed.
            SetControlStates();
        }

        public string SmsPasscode {
            get {
                return txtSmsCode.Text;
            }
        }

        private void butGetSmsCodes_Click(object sender, EventArgs e)
        {
            GetSmsPasscodes();
        }

        private void FrmCiscoAnyConnectVPNSecondPasswordSMSPrompt_Shown(object sender, EventArgs e)
        {
            txtSmsCode.Focus();
        }

        private void GetSmsPasscodes()
        {
            SysDiag.Process process = CiscoAnyConnectVPNAddOn.StartProcess(this.configuration);
            // WaitPriorCredential is in seconds, so a value of 3 gives a 3000 ms pause before the
            // process is checked.
            AddOnServices.Sleep(this.configuration.WaitPriorCredential * 1000);
            // If the process failed to start or already ended, nothing is sent and the dialog
            // stays open so the user can type a code or try again.
            if ((null == process) || CiscoAnyConnectVPNAddOn.HasExited(process)) {
                process?.Dispose();
                return;
            }

            CiscoAnyConnectVPNAddOn.SendCredentials(this.configuration, process);
            CiscoAnyConnectVPNAddOn.SendSecondPasswordGetSMSCode(this.configuration, process);
            CiscoAnyConnectVPNAddOn.SendAfterCredentials(this.configuration, process);

            // Runs 1000 passes of a 1 ms sleep plus message pumping, so it lasts at least a
            // second, and longer with timer resolution. This keeps the dialog responsive while the
            // client handles the input.
            for (int i = 0; i < 1000; i++) {
                Thread.Sleep(1);
                Application.DoEvents();
            }

            // The process must not outlive the request, so a still-running client is killed before
            // its handle is released.
            if (!process.HasExited) {
                process.Kill();
            }
            process.Dispose();
        }

        private void SetControlStates()
        {
            butOk.Enabled = !string.IsNullOrEmpty(txtSmsCode.Text);
        }

        private void txtSmsCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter goes through butOk, so its DialogResult of OK closes the dialog the same way a
            // mouse click would.
            if (e.KeyCode == Keys.Return) {
                butOk.PerformClick();
            }
        }

        private void txtSmsCode_TextChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butCancel = new Button();
            this.butOk = new Button();
            this.butGetSmsCodes = new Button();
            this.txtSmsCode = new TextBox();
            this.lblSmsCode = new Label();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(320, 80);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 23);
            this.butCancel.TabIndex = 0;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(239, 80);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 23);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butGetSmsCodes
            // 
            this.butGetSmsCodes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butGetSmsCodes.Location = new Point(12, 80);
            this.butGetSmsCodes.Name = "butGetSmsCodes";
            this.butGetSmsCodes.Size = new Size(135, 23);
            this.butGetSmsCodes.TabIndex = 2;
            this.butGetSmsCodes.Text = "Get SMS codes";
            this.butGetSmsCodes.UseVisualStyleBackColor = true;
            this.butGetSmsCodes.Click += new EventHandler(this.butGetSmsCodes_Click);
            // 
            // txtSmsCode
            // 
            this.txtSmsCode.Location = new Point(166, 29);
            this.txtSmsCode.Name = "txtSmsCode";
            this.txtSmsCode.Size = new Size(229, 20);
            this.txtSmsCode.TabIndex = 3;
            this.txtSmsCode.TextChanged += new EventHandler(this.txtSmsCode_TextChanged);
            this.txtSmsCode.KeyDown += new KeyEventHandler(this.txtSmsCode_KeyDown);
            // 
            // lblSmsCode
            // 
            this.lblSmsCode.AutoSize = true;
            this.lblSmsCode.Location = new Point(24, 32);
            this.lblSmsCode.Name = "lblSmsCode";
            this.lblSmsCode.Size = new Size(57, 13);
            this.lblSmsCode.TabIndex = 4;
            this.lblSmsCode.Text = "SMS code";
            // 
            // FrmCiscoAnyConnectVPNSecondPasswordSMSPrompt
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(407, 111);
            this.Controls.Add(this.lblSmsCode);
            this.Controls.Add(this.txtSmsCode);
            this.Controls.Add(this.butGetSmsCodes);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancel);
            this.MinimumSize = new Size(423, 150);
            this.Name = "FrmCiscoAnyConnectVPNSecondPasswordSMSPrompt";
            this.ShowIcon = false;
            this.Text = "Cisco AnyConnect VPN";
            this.Shown += new EventHandler(this.FrmCiscoAnyConnectVPNSecondPasswordSMSPrompt_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
