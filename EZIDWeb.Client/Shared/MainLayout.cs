using EZIDWeb.Client.Shared;
namespace EZIDWeb.Client.Shared
{
    public partial class MainLayout
    {
    }
}
