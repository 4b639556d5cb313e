namespace EZIDWeb.Client.Shared
{
    public partial class ErrorAndSuccess
    {
    }
}
