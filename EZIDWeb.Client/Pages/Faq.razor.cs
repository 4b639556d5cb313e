using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/Faq")]
    public partial class Faq
    {

    }
}
