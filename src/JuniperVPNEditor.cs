using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    /// <summary>
    /// Summary description for JuniperVPNEditor.
    /// </summary>
    [ToolboxItem(false)]
    public partial class JuniperVPNEditor : UserControl, IVPNEditorUserControl2
    {
        private SessionAddOnEditMode mode;

        /// <summary>
        /// Default constructor
        /// </summary>
        public JuniperVPNEditor()
        {
            InitializeComponent();

            imLogo.Image = Resources.JuniperVPNLarge;
        }

        /// <summary>
        /// Default name
        /// </summary>
        public string DefaultName
        {
            // The group name serves as the suggested session name.
            get { return txtGroupName.Text; }
        }

        /// <summary>
        /// Verify if we can save from the controls.
        /// </summary>
        public bool CanSaveFromControls()
        {
            // Both names are required when adding and when editing.
            if (string.IsNullOrEmpty(txtGroupName.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.GroupNameIsRequired);
                return false;
            }

            if (string.IsNullOrEmpty(txtConnectionName.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.ConnectionNameIsRequired);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Load the controls values from the given XML parameters.
        /// </summary>
        /// <param name="xml">XML</param>
        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            mode = sessionMode;

            // Empty XML loads the defaults, which for IsSilent (false) differ from the designer's
            // default of checked.
            JuniperVPNConfiguration configuration = JuniperVPNConfiguration.FromXml(xml);
            txtGroupName.Text = configuration.GroupName;
            txtConnectionName.Text = configuration.ConnectionName;
            chkIsSilent.Checked = configuration.IsSilent;
            // This throws if the stored value falls outside the control range: 0–1000 for the
            // interval, and 0–100 for the delay, which is the NumericUpDown default.
            numWaitInterval.Value = configuration.WaitInterval;
            numWaitDelay.Value = configuration.WaitDelay;
        }

        public void RefreshVPNList()
        {
        }

        /// <summary>
        /// Return the XML parameters from the controls.
        /// </summary>
        public string SaveFromControls()
        {
            // A new configuration is built from the controls alone, so any stored XML elements the
            // editor does not show are not carried over.
            JuniperVPNConfiguration configuration = new JuniperVPNConfiguration();
            configuration.GroupName = txtGroupName.Text;
            configuration.ConnectionName = txtConnectionName.Text;
            configuration.IsSilent = chkIsSilent.Checked;
            // NumericUpDown has no decimal places here, so the casts lose nothing.
            configuration.WaitInterval = (int)numWaitInterval.Value;
            configuration.WaitDelay = (int)numWaitDelay.Value;
            return configuration.ToXml();
        }

        /// <summary>
        /// Set the control states from the activated features.
        /// </summary>
        public void SetControlStates()
        {
        }
    }
}
