/*
 * Bundles one domain's settings with its CA list and bootstrap admins for transport as JSON. Each
 * constructor fills only the parts it is given and leaves the rest as empty defaults.
 */
using System.Text.Json.Serialization;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Shared.Models
{
    public class DomainDetailsModel
    {
        [JsonPropertyName("DomainSettings")]
        public DBDomainInfo DomainSettings { get; set; } = new DBDomainInfo();
        [JsonPropertyName("BootstrapAdmins")]
        public List<AADObjectModel> BootstrapAdmins { get; set; } = new List<AADObjectModel>();
        [JsonPropertyName("CAs")]
        public List<DBDomainCAsModel> CAs { get; set; } = new List<DBDomainCAsModel>();

        public DomainDetailsModel() { }

        public DomainDetailsModel(DBDomainInfo dBDomain)
        {
            DomainSettings = dBDomain;
        }

        /// <summary>
        /// The CA list is stored by reference, so later changes to the caller's list show up here.
        /// Admin rows are converted into new AADObjectModel objects from their owner ID, friendly
        /// name and type.
        /// </summary>
        public DomainDetailsModel(DBDomainInfo dBDomain, List<DBDomainCAsModel> cas, List<DBBootstrapAdmins> bootstrapAdmins)
        {
            DomainSettings = dBDomain;
            CAs = cas;
            foreach(DBBootstrapAdmins admin in bootstrapAdmins)
            {
                BootstrapAdmins.Add(new AADObjectModel(admin.OwnerID, admin.OwnerFriendlyName, admin.OwnerType));
            }

        }

        /// <summary>
        /// This works because the DomainSettings initializer has already created a DBDomainInfo
        /// before this body runs.
        /// </summary>
        public DomainDetailsModel(string subID)
        {
            DomainSettings.SubscriptionID = subID;
        }
    }
}
