// Stands in for the host application's add-on API, which is not available here: the base class
// of a VPN add-on, the editor interfaces, the edit modes and the result of Open.
using System;
using System.Diagnostics;
using System.Drawing;

namespace RemoteDesktopManager.AddOn
{
    public abstract class BaseVPNAddOn3
    {
        public abstract string AddOnDescription { get; }

        public abstract Guid AddOnID { get; }

        public abstract string AddOnVersion { get; }

        public abstract Image LargeImage { get; }

        public abstract string Name { get; }

        public abstract Image SmallImage { get; }

        public virtual bool SupportCredentials
        {
            get { return false; }
        }

        public abstract bool Close(string vpnName, string parameters);

        public abstract IVPNEditorUserControl CreateEditor();

        public abstract VPNOpenResult Open(string parameters);

        public virtual string GetDomain(string parameters)
        {
            return string.Empty;
        }

        public virtual string GetHost(string parameters)
        {
            return string.Empty;
        }

        public virtual string GetPassword(string parameters)
        {
            return string.Empty;
        }

        public virtual string GetUserName(string parameters)
        {
            return string.Empty;
        }

        public virtual string SetDomain(string parameters, string domain)
        {
            return parameters;
        }

        public virtual string SetHost(string parameters, string host)
        {
            return parameters;
        }

        public virtual string SetPassword(string parameters, string password)
        {
            return parameters;
        }

        public virtual string SetUserName(string parameters, string userName)
        {
            return parameters;
        }
    }

    public interface IVPNEditorUserControl
    {
        string DefaultName { get; }

        bool CanSaveFromControls();

        void LoadInControls(string xml, SessionAddOnEditMode mode);

        void RefreshVPNList();

        string SaveFromControls();

        void SetControlStates();
    }

    public interface IVPNEditorUserControl2 : IVPNEditorUserControl
    {
    }

    public interface IVPNEditorUserControl3 : IVPNEditorUserControl2
    {
        bool UseCredentialRepository { get; set; }
    }

    public enum SessionAddOnEditMode
    {
        Invalid,
        Add,
        Create,
        Creation,
        ConnectionEdit,
        New,
        SessionNew,
        Default
    }

    public class VPNOpenResult
    {
        public VPNOpenResult(bool success, string name)
            : this(success, name, null)
        {
        }

        public VPNOpenResult(bool success, string name, Process process)
        {
            Success = success;
            Name = name;
            Process = process;
        }

        public string Name { get; private set; }

        public Process Process { get; private set; }

        public bool Success { get; private set; }
    }
}
