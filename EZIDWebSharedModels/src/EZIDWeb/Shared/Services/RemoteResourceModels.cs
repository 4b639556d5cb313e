namespace EZIDWeb.Shared.Services
{
    /// <summary>
    /// A resource held by the remote provisioning backend, read by its ID and type.
    /// </summary>
    public class StorageLocation
    {
        public string ID { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// The same resource read as an EZ smart card location.
    /// </summary>
    public class StorageLocationEZSC : StorageLocation
    {
    }

    public enum TreeViewNodeTypes
    {
        Users,
        Groups
    }

    public enum DBActions
    {
        Add,
        Modify
    }

    /// <summary>
    /// An EZ smart card resource being edited, with the users that may be provisioned on it.
    /// </summary>
    public class DBStoreLocationsEZSCResource : StorageLocation
    {
        public List<DBEditableProvidedUser> ProvisioningUsers { get; set; } = new();

        /// <summary>
        /// Drops the candidates that were added for users the resource already lists.
        /// </summary>
        public void RemoveAlreadyProvisionedUsers()
        {
            ProvisioningUsers?.RemoveAll(u => u.AlreadyProvisioned);
        }
    }

    /// <summary>
    /// A user that can be ticked for provisioning on a resource.
    /// </summary>
    public class DBEditableProvidedUser
    {
        public DBEditableProvidedUser() { }

        /// <summary>
        /// A candidate is already provisioned when the list it joins holds that username.
        /// </summary>
        public DBEditableProvidedUser(string username, List<DBEditableProvidedUser> users)
        {
            Username = username;
            AlreadyProvisioned = users != null && users.Any(u => u.Username == username);
        }

        public string Username { get; set; }
        public bool Provisioned { get; set; }
        [System.Text.Json.Serialization.JsonIgnore]
        public bool AlreadyProvisioned { get; set; }
    }

    /// <summary>
    /// An authenticator setting to enrol or modify for a provisioning user.
    /// </summary>
    public class MFASettingRequest
    {
        public string SubscriptionID { get; set; }
        public string ProvisioningUsername { get; set; }
        public string ErrorMessage { get; set; }
        public DBActions Action { get; set; }
    }

    /// <summary>
    /// A stored authenticator setting as the device pages show it.
    /// </summary>
    public class MFASettingsInfoResult : StorageLocation
    {
        public string ProvisioningUsername { get; set; }
        public string ErrorMessage { get; set; }
    }
}
