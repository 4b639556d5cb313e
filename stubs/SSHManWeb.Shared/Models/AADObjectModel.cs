// Stand-in for the maker's SSHManWeb.Shared.Models.AADObjectModel: a directory user or group.
namespace SSHManWeb.Shared.Models
{
    public class AADObjectModel
    {
        public AADObjectModel(string objectId, string friendlyName, string objectType)
        {
            ObjectId = objectId;
            FriendlyName = friendlyName;
            ObjectType = objectType;
        }

        public string ObjectId { get; set; }
        public string FriendlyName { get; set; }
        public string ObjectType { get; set; }
    }
}
