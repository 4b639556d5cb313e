namespace EZIDWeb.Shared.Services
{
    /// <summary>
    /// The challenge handed out when a security-key registration starts; only passed on.
    /// </summary>
    public class FidoChallengeResponse
    {
    }
}
