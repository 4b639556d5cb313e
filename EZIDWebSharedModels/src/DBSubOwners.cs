/*
 * Links one directory object to a subscription as an owner row, copying the object's ID, friendly
 * name and type next to the subscription ID.
 */
using SSHManWeb.Shared.Models;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class DBSubOwners
    {
        [JsonPropertyName("SubscriptionID")]
        public string SubscriptionID { get; set; }
        [JsonPropertyName("OwnerID")]
        public string OwnerID { get; set; }
        [JsonPropertyName("OwnerFriendlyName")]
        public string OwnerFriendlyName { get; set; }
        [JsonPropertyName("OwnerType")]
        public string OwnerType { get; set; }
        /// <summary>
        /// Leaves all four strings null for a serializer to fill.
        /// </summary>
        public DBSubOwners() { }
        /// <summary>
        /// Copies the three owner fields as they are, so an owner passed in with null values gives
        /// a row with null values.
        /// </summary>
        public DBSubOwners(AADObjectModel owner, string subID)
        {
            SubscriptionID = subID;
            OwnerID = owner.ObjectId;
            OwnerFriendlyName = owner.FriendlyName;
            OwnerType = owner.ObjectType;
        }

    }
}
