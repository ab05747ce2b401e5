/*
 * Provides the settings editor for a VPN profile whose client keeps its profiles in the registry.
 * RefreshVPNList fills the profile combo box from the Description value of each subkey under a
 * fixed HKEY_USERS path. LoadInControls parses the stored XML into the controls. SaveFromControls
 * writes the enabled controls back to XML, and CanSaveFromControls must accept the profile name
 * first. SetControlStates enables or disables the credential fields from UseCredentialRepository
 * and the two "always ask" check boxes. It runs whenever those check boxes or the combo selection
 * change, so the Enabled flags that SaveFromControls reads stay current.
 */
using Daldevel.RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
	[ToolboxItem(false)]
	public class BarracudaNGNetworkVPNEditor : UserControl, IVPNEditorUserControl3, IVPNEditorUserControl2, IVPNEditorUserControl
	{
		// Fields
		private SessionAddOnEditMode mode;

		private PictureBox imLogo;

		private GroupBox gbSettings;

		/// <summary>
		/// Its Text is the saved profile name and is also returned as DefaultName, so a name typed
		/// by hand works as well as one picked from the registry list.
		/// </summary>
		private ComboBox cbProfileName;

		private Label lblProfileName;

		private CheckBox chkShowCommand;

		private Label lblAdditionalParameter;

		private TextBox txtAdditionalParameter;

		private Label lblLocalPassword;

		private PasswordTextBox txtLocalPassword;

		private TextBox txtUserName;

		private Label lblUserName;

		private Button butLocalPassword;

		private CheckBox chkAlwaysAskForServerPassword;

		private Button butServerPassword;

		private Label lblServerPassword;

		private PasswordTextBox txtServerPassword;

		private CheckBox chkAlwaysAskForLocalPassword;

		private CheckBox chkHideVPN;

		private Label lblWaitDelay;

		private NumericUpDown numWaitDelay;

		private IContainer components = null;

		// Constructors
		public BarracudaNGNetworkVPNEditor()
		{
			// The images are assigned after InitializeComponent because the picture box and
			// buttons do not exist before it runs; both reveal buttons start with the "ViewSmall"
			// icon, matching the hidden state that RevealClick toggles from.
			InitializeComponent();
			this.imLogo.Image = Resources.BarracudaNGNetworkVPNLarge;
			this.butLocalPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
			this.butServerPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
		}

		// Properties
		public string DefaultName
		{
			get
			{
				return this.cbProfileName.Text;
			}
		}

		/// <summary>
		/// LoadInControls and SetControlStates both read this flag; when it is true, the user name
		/// and server password are neither loaded nor editable.
		/// </summary>
		public bool UseCredentialRepository
		{
			get;
			set;
		}

		// Methods
		public static string GetStringValue(RegistryKey registryKey, string subKey, string name)
		{
			// The `as` cast gives null both when the value is missing and when it is not a string,
			// for example a DWORD.
			return GetValue(registryKey, subKey, name) as string;
		}

		/// <summary>
		/// Opens subKey relative to registryKey and reads one value, returning null for a null
		/// root, a missing subkey, a missing value or any exception. The finally block closes the
		/// opened key on every path, including the early return.
		/// </summary>
		public static object GetValue(RegistryKey registryKey, string subKey, string name)
		{
			if (registryKey == null)
			{
				return null;
			}
			RegistryKey openedKey = null;
			try
			{
				openedKey = registryKey.OpenSubKey(subKey);
				if (openedKey == null)
				{
					return null;
				}
				return openedKey.GetValue(name, null);
			}
			catch
			{
				return null;
			}
			finally
			{
				if (openedKey != null)
				{
					openedKey.Close();
				}
			}
		}

		/// <summary>
		/// Returns the non-empty Description values of the direct children of subKey, in the order
		/// GetSubKeyNames gives them. For children "1" and "2" it reads "subKey\1" and "subKey\2"
		/// through GetStringValue, which opens each child again from the root. Children without a
		/// Description are skipped, so the result can be an empty array. Null means the root is
		/// null, subKey is missing, or enumeration threw.
		/// </summary>
		public static string[] GetProfileNames(RegistryKey registryKey, string subKey)
		{
			if (registryKey == null)
			{
				return null;
			}
			List<string> list = new List<string>();
			RegistryKey openedKey = null;
			try
			{
				openedKey = registryKey.OpenSubKey(subKey);
				if (openedKey == null)
				{
					return null;
				}
				string[] subKeyNames = openedKey.GetSubKeyNames();
				foreach (string subKeyName in subKeyNames)
				{
					string stringValue = BarracudaNGNetworkVPNEditor.GetStringValue(registryKey, subKey + "\\" + subKeyName, "Description");
					if (!string.IsNullOrEmpty(stringValue))
					{
						list.Add(stringValue);
					}
				}
			}
			catch
			{
				// Any failure discards names that were already collected, rather than returning a
				// partial list.
				return null;
			}
			finally
			{
				if (openedKey != null)
				{
					openedKey.Close();
				}
			}
			return list.ToArray();
		}

		public bool CanSaveFromControls()
		{
			// A profile name is required in every edit mode.
			if (string.IsNullOrEmpty(this.cbProfileName.Text))
			{
				AddOnServices.ShowValidationMessage("The profile name is required!");
				return false;
			}
			else
			{
				return true;
			}
		}

		public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
		{
			// The mode is stored but is not read anywhere else in this class.
			this.mode = sessionMode;
			BarracudaNGNetworkVPNConfiguration barracudaNGNetworkVPNConfiguration = BarracudaNGNetworkVPNConfiguration.FromXml(xml);
			string profileName = barracudaNGNetworkVPNConfiguration.ProfileName;
			// An empty stored name leaves the combo text as it is, for example the first profile
			// selected by RefreshVPNList.
			if (!string.IsNullOrEmpty(profileName))
			{
				this.cbProfileName.Text = profileName;
			}
			// When credentials come from the repository, the stored user name is not loaded; when
			// the server password is always asked for, or comes from the repository, neither is
			// the stored server password. Those fields keep whatever they already hold.
			bool skipServerPassword = barracudaNGNetworkVPNConfiguration.AlwaysAskForServerPassword || this.UseCredentialRepository;
			if (!this.UseCredentialRepository)
			{
				this.txtUserName.Text = barracudaNGNetworkVPNConfiguration.UserName;
			}
			if (!skipServerPassword)
			{
				this.txtServerPassword.Password = barracudaNGNetworkVPNConfiguration.ServerPassword;
			}
			this.chkAlwaysAskForServerPassword.Checked = barracudaNGNetworkVPNConfiguration.AlwaysAskForServerPassword;
			this.txtLocalPassword.Password = barracudaNGNetworkVPNConfiguration.LocalPassword;
			this.chkAlwaysAskForLocalPassword.Checked = barracudaNGNetworkVPNConfiguration.AlwaysAskForLocalPassword;
			this.txtAdditionalParameter.Text = barracudaNGNetworkVPNConfiguration.AdditionalParameter;
			this.chkShowCommand.Checked = barracudaNGNetworkVPNConfiguration.ShowCommand;
			this.chkHideVPN.Checked = barracudaNGNetworkVPNConfiguration.HideVPN;
			// InitializeComponent sets no Minimum or Maximum, so the NumericUpDown range stays at
			// 0–100, and a stored delay outside that range makes this assignment throw
			// ArgumentOutOfRangeException.
			this.numWaitDelay.Value = barracudaNGNetworkVPNConfiguration.WaitDelay;
		}

		public void RefreshVPNList()
		{
			this.cbProfileName.Items.Clear();
			// Items.Clear comes first so that repeated refreshes do not duplicate entries. A null
			// result (key missing or unreadable) leaves the list empty.
			string[] profileNames = BarracudaNGNetworkVPNEditor.GetProfileNames(Registry.Users, ".DEFAULT\\Software\\Phion\\phionvpn\\Profile");
			if (profileNames != null && profileNames.Length > 0)
			{
				this.cbProfileName.Items.AddRange(profileNames);
				// Selecting index 0 raises SelectedIndexChanged, which is wired to
				// SetControlStates, so the control states are recomputed after each refresh.
				this.cbProfileName.SelectedIndex = 0;
			}
		}

		public string SaveFromControls()
		{
			BarracudaNGNetworkVPNConfiguration barracudaNGNetworkVPNConfiguration = new BarracudaNGNetworkVPNConfiguration();
			barracudaNGNetworkVPNConfiguration.ProfileName = this.cbProfileName.Text;
			// Disabled fields are saved as empty strings. For example, with
			// UseCredentialRepository set, SetControlStates disables txtUserName and the stored
			// user name becomes empty, whatever text is shown.
			if (this.txtUserName.Enabled)
			{
				barracudaNGNetworkVPNConfiguration.UserName = this.txtUserName.Text;
			}
			else
			{
				barracudaNGNetworkVPNConfiguration.UserName = string.Empty;
			}
			if (this.txtLocalPassword.Enabled)
			{
				barracudaNGNetworkVPNConfiguration.LocalPassword = this.txtLocalPassword.Password;
			}
			else
			{
				barracudaNGNetworkVPNConfiguration.LocalPassword = string.Empty;
			}
			if (this.txtServerPassword.Enabled)
			{
				barracudaNGNetworkVPNConfiguration.ServerPassword = this.txtServerPassword.Password;
			}
			else
			{
				barracudaNGNetworkVPNConfiguration.ServerPassword = string.Empty;
			}
			// Both flags are reset to false, then set to true only if their check box is both
			// enabled and checked. A checked server box disabled by the credential repository
			// therefore saves as false.
			barracudaNGNetworkVPNConfiguration.AlwaysAskForLocalPassword = false;
			barracudaNGNetworkVPNConfiguration.AlwaysAskForServerPassword = false;
			if (this.chkAlwaysAskForLocalPassword.Enabled && this.chkAlwaysAskForLocalPassword.Checked)
			{
				barracudaNGNetworkVPNConfiguration.AlwaysAskForLocalPassword = true;
			}
			if (this.chkAlwaysAskForServerPassword.Enabled && this.chkAlwaysAskForServerPassword.Checked)
			{
				barracudaNGNetworkVPNConfiguration.AlwaysAskForServerPassword = true;
			}
			barracudaNGNetworkVPNConfiguration.AdditionalParameter = this.txtAdditionalParameter.Text;
			barracudaNGNetworkVPNConfiguration.HideVPN = this.chkHideVPN.Checked;
			barracudaNGNetworkVPNConfiguration.ShowCommand = this.chkShowCommand.Checked;
			// The decimal is cast straight to int; the control shows no decimal places, so whole
			// seconds are expected.
			barracudaNGNetworkVPNConfiguration.WaitDelay = (int)this.numWaitDelay.Value;
			return barracudaNGNetworkVPNConfiguration.ToXml();
		}

		public void SetControlStates()
		{
			// When the repository is used, the user name, server password and its "always ask" box
			// are disabled. The local password depends only on its own "always ask" box. Each
			// reveal button follows its text box, and the reveal buttons and Show Command are
			// hidden unless PasswordTextBox.AllowRevealPassword is set.
			this.txtUserName.Enabled = !this.UseCredentialRepository;
			this.txtServerPassword.Enabled = (!this.chkAlwaysAskForServerPassword.Checked && !this.UseCredentialRepository);
			this.butServerPassword.Enabled = this.txtServerPassword.Enabled;
			this.butServerPassword.Visible = PasswordTextBox.AllowRevealPassword;
			this.chkAlwaysAskForServerPassword.Enabled = !this.UseCredentialRepository;
			this.txtLocalPassword.Enabled = !this.chkAlwaysAskForLocalPassword.Checked;
			this.butLocalPassword.Enabled = this.txtLocalPassword.Enabled;
			this.butLocalPassword.Visible = PasswordTextBox.AllowRevealPassword;
			this.chkShowCommand.Visible = PasswordTextBox.AllowRevealPassword;
		}

		/// <summary>
		/// Toggles the text box between masked and revealed, then sets the button icon to show the
		/// action that is now available: a lock while the text is visible, an eye while it is
		/// masked.
		/// </summary>
		private void RevealClick(PasswordTextBox textBox, Button button)
		{
			textBox.Toggle();
			if (textBox.IsRevealed)
			{
				button.Image = AddOnServices.GetResourceImage("LockSmall");
			}
			else
			{
				button.Image = AddOnServices.GetResourceImage("ViewSmall");
			}
		}

		/// <summary>
		/// Adapter with the EventHandler signature, so the CheckedChanged and SelectedIndexChanged
		/// events can call the parameterless overload.
		/// </summary>
		private void SetControlStates(object sender, EventArgs e)
		{
			this.SetControlStates();
		}

		private void butLocalPassword_Click(object sender, EventArgs e)
		{
			this.RevealClick(this.txtLocalPassword, this.butLocalPassword);
		}

		private void butServerPassword_Click(object sender, EventArgs e)
		{
			this.RevealClick(this.txtServerPassword, this.butServerPassword);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires the event handlers: both "always ask" check boxes and the
		/// profile combo call SetControlStates, and the two reveal buttons call RevealClick. The
		/// wait delay starts at 15, and the settings group box fills the 582×288 control.
		/// </summary>
		private void InitializeComponent()
		{
			this.imLogo = new PictureBox();
			this.gbSettings = new GroupBox();
			this.chkHideVPN = new CheckBox();
			this.chkAlwaysAskForServerPassword = new CheckBox();
			this.butServerPassword = new Button();
			this.lblServerPassword = new Label();
			this.txtServerPassword = new PasswordTextBox();
			this.chkAlwaysAskForLocalPassword = new CheckBox();
			this.txtAdditionalParameter = new TextBox();
			this.lblAdditionalParameter = new Label();
			this.butLocalPassword = new Button();
			this.chkShowCommand = new CheckBox();
			this.lblLocalPassword = new Label();
			this.txtLocalPassword = new PasswordTextBox();
			this.txtUserName = new TextBox();
			this.lblUserName = new Label();
			this.cbProfileName = new ComboBox();
			this.lblProfileName = new Label();
			this.lblWaitDelay = new Label();
			this.numWaitDelay = new NumericUpDown();
			((ISupportInitialize)this.imLogo).BeginInit();
			this.gbSettings.SuspendLayout();
			((ISupportInitialize)this.numWaitDelay).BeginInit();
			base.SuspendLayout();
			this.imLogo.BackColor = Color.Transparent;
			this.imLogo.Location = new Point(17, 20);
			this.imLogo.Name = "imLogo";
			this.imLogo.Size = new Size(32, 32);
			this.imLogo.TabIndex = 14;
			this.imLogo.TabStop = false;
			this.gbSettings.Controls.Add(this.lblWaitDelay);
			this.gbSettings.Controls.Add(this.numWaitDelay);
			this.gbSettings.Controls.Add(this.chkHideVPN);
			this.gbSettings.Controls.Add(this.chkAlwaysAskForServerPassword);
			this.gbSettings.Controls.Add(this.butServerPassword);
			this.gbSettings.Controls.Add(this.lblServerPassword);
			this.gbSettings.Controls.Add(this.txtServerPassword);
			this.gbSettings.Controls.Add(this.chkAlwaysAskForLocalPassword);
			this.gbSettings.Controls.Add(this.txtAdditionalParameter);
			this.gbSettings.Controls.Add(this.lblAdditionalParameter);
			this.gbSettings.Controls.Add(this.butLocalPassword);
			this.gbSettings.Controls.Add(this.chkShowCommand);
			this.gbSettings.Controls.Add(this.lblLocalPassword);
			this.gbSettings.Controls.Add(this.txtLocalPassword);
			this.gbSettings.Controls.Add(this.txtUserName);
			this.gbSettings.Controls.Add(this.imLogo);
			this.gbSettings.Controls.Add(this.lblUserName);
			this.gbSettings.Controls.Add(this.cbProfileName);
			this.gbSettings.Controls.Add(this.lblProfileName);
			this.gbSettings.Dock = DockStyle.Fill;
			this.gbSettings.Location = new Point(0, 0);
			this.gbSettings.Name = "gbSettings";
			this.gbSettings.Size = new Size(582, 288);
			this.gbSettings.TabIndex = 4;
			this.gbSettings.TabStop = false;
			this.chkHideVPN.AutoSize = true;
			this.chkHideVPN.Location = new Point(203, 233);
			this.chkHideVPN.Name = "chkHideVPN";
			this.chkHideVPN.Size = new Size(73, 17);
			this.chkHideVPN.TabIndex = 11;
			this.chkHideVPN.Text = "Hide VPN";
			this.chkHideVPN.UseVisualStyleBackColor = true;
			this.chkAlwaysAskForServerPassword.AutoSize = true;
			this.chkAlwaysAskForServerPassword.Location = new Point(203, 97);
			this.chkAlwaysAskForServerPassword.Name = "chkAlwaysAskForServerPassword";
			this.chkAlwaysAskForServerPassword.Size = new Size(174, 17);
			this.chkAlwaysAskForServerPassword.TabIndex = 5;
			this.chkAlwaysAskForServerPassword.Text = "Always ask for server password";
			this.chkAlwaysAskForServerPassword.UseVisualStyleBackColor = true;
			this.chkAlwaysAskForServerPassword.CheckedChanged += new EventHandler(this.SetControlStates);
			this.butServerPassword.Location = new Point(360, 69);
			this.butServerPassword.Margin = new Padding(0, 1, 0, 1);
			this.butServerPassword.Name = "butServerPassword";
			this.butServerPassword.Size = new Size(24, 24);
			this.butServerPassword.TabIndex = 4;
			this.butServerPassword.Tag = "[Value]";
			this.butServerPassword.UseVisualStyleBackColor = true;
			this.butServerPassword.Click += new EventHandler(this.butServerPassword_Click);
			this.lblServerPassword.AutoSize = true;
			this.lblServerPassword.Location = new Point(65, 74);
			this.lblServerPassword.Name = "lblServerPassword";
			this.lblServerPassword.Size = new Size(86, 13);
			this.lblServerPassword.TabIndex = 97;
			this.lblServerPassword.Text = "Server password";
			this.txtServerPassword.Location = new Point(203, 71);
			this.txtServerPassword.Name = "txtServerPassword";
			this.txtServerPassword.Size = new Size(154, 20);
			this.txtServerPassword.TabIndex = 3;
			this.txtServerPassword.UseSystemPasswordChar = true;
			this.chkAlwaysAskForLocalPassword.AutoSize = true;
			this.chkAlwaysAskForLocalPassword.Location = new Point(203, 152);
			this.chkAlwaysAskForLocalPassword.Name = "chkAlwaysAskForLocalPassword";
			this.chkAlwaysAskForLocalPassword.Size = new Size(167, 17);
			this.chkAlwaysAskForLocalPassword.TabIndex = 8;
			this.chkAlwaysAskForLocalPassword.Text = "Always ask for local password";
			this.chkAlwaysAskForLocalPassword.UseVisualStyleBackColor = true;
			this.chkAlwaysAskForLocalPassword.CheckedChanged += new EventHandler(this.SetControlStates);
			this.txtAdditionalParameter.Location = new Point(203, 205);
			this.txtAdditionalParameter.Name = "txtAdditionalParameter";
			this.txtAdditionalParameter.Size = new Size(282, 20);
			this.txtAdditionalParameter.TabIndex = 10;
			this.lblAdditionalParameter.AutoSize = true;
			this.lblAdditionalParameter.Location = new Point(65, 208);
			this.lblAdditionalParameter.Name = "lblAdditionalParameter";
			this.lblAdditionalParameter.Size = new Size(103, 13);
			this.lblAdditionalParameter.TabIndex = 24;
			this.lblAdditionalParameter.Text = "Additional parameter";
			this.butLocalPassword.Location = new Point(360, 124);
			this.butLocalPassword.Margin = new Padding(0, 1, 0, 1);
			this.butLocalPassword.Name = "butLocalPassword";
			this.butLocalPassword.Size = new Size(24, 24);
			this.butLocalPassword.TabIndex = 7;
			this.butLocalPassword.Tag = "[Value]";
			this.butLocalPassword.UseVisualStyleBackColor = true;
			this.butLocalPassword.Click += new EventHandler(this.butLocalPassword_Click);
			this.chkShowCommand.AutoSize = true;
			this.chkShowCommand.Location = new Point(382, 233);
			this.chkShowCommand.Name = "chkShowCommand";
			this.chkShowCommand.Size = new Size(103, 17);
			this.chkShowCommand.TabIndex = 12;
			this.chkShowCommand.Text = "Show Command";
			this.chkShowCommand.UseVisualStyleBackColor = true;
			this.lblLocalPassword.AutoSize = true;
			this.lblLocalPassword.Location = new Point(65, 129);
			this.lblLocalPassword.Name = "lblLocalPassword";
			this.lblLocalPassword.Size = new Size(81, 13);
			this.lblLocalPassword.TabIndex = 91;
			this.lblLocalPassword.Text = "Local password";
			this.txtLocalPassword.Location = new Point(203, 126);
			this.txtLocalPassword.Name = "txtLocalPassword";
			this.txtLocalPassword.Size = new Size(154, 20);
			this.txtLocalPassword.TabIndex = 6;
			this.txtLocalPassword.UseSystemPasswordChar = true;
			this.txtUserName.Location = new Point(203, 45);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new Size(154, 20);
			this.txtUserName.TabIndex = 2;
			this.lblUserName.AutoSize = true;
			this.lblUserName.Location = new Point(65, 48);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new Size(58, 13);
			this.lblUserName.TabIndex = 90;
			this.lblUserName.Text = "User name";
			this.cbProfileName.FormattingEnabled = true;
			this.cbProfileName.Location = new Point(203, 18);
			this.cbProfileName.Name = "cbProfileName";
			this.cbProfileName.Size = new Size(282, 21);
			this.cbProfileName.TabIndex = 1;
			this.cbProfileName.Tag = "[Value]";
			this.cbProfileName.SelectedIndexChanged += new EventHandler(this.SetControlStates);
			this.lblProfileName.AutoSize = true;
			this.lblProfileName.Location = new Point(65, 22);
			this.lblProfileName.Name = "lblProfileName";
			this.lblProfileName.Size = new Size(65, 13);
			this.lblProfileName.TabIndex = 25;
			this.lblProfileName.Text = "Profile name";
			this.lblProfileName.TextAlign = ContentAlignment.MiddleCenter;
			this.lblWaitDelay.AutoSize = true;
			this.lblWaitDelay.Location = new Point(65, 178);
			this.lblWaitDelay.Name = "lblWaitDelay";
			this.lblWaitDelay.Size = new Size(57, 13);
			this.lblWaitDelay.TabIndex = 99;
			this.lblWaitDelay.Text = "Wait delay";
			this.numWaitDelay.Location = new Point(203, 176);
			this.numWaitDelay.Name = "numWaitDelay";
			this.numWaitDelay.Size = new Size(63, 20);
			this.numWaitDelay.TabIndex = 9;
			this.numWaitDelay.Value = new decimal(new int[]
			{
				15,
				0,
				0,
				0
			});
			base.AutoScaleMode = AutoScaleMode.None;
			base.Controls.Add(this.gbSettings);
			base.Name = "BarracudaNGNetworkVPNEditor";
			base.Size = new Size(582, 288);
			((ISupportInitialize)this.imLogo).EndInit();
			this.gbSettings.ResumeLayout(false);
			this.gbSettings.PerformLayout();
			((ISupportInitialize)this.numWaitDelay).EndInit();
			base.ResumeLayout(false);
		}
	}
}
