namespace EZIDWeb.Shared.Services
{
    /// <summary>
    /// A token reply from the identity provider; only stored and passed on.
    /// </summary>
    public class TokenResponseModel
    {
    }
}
