// Stand-in for the maker's SSHManWeb.Shared.Models.APIResultModel: the success flag and message
// that every validator and backend call returns.
namespace SSHManWeb.Shared.Models
{
    public class APIResultModel
    {
        public APIResultModel(bool success, string message = null)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
