/*
 * Renders the download page: a padded container whose browser tab title is the localized
 * DownloadEZSC text, followed by the shared DownloadEZSmartCardComponent.
 */
using EZIDSharedComponents.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;

namespace EZIDWeb.Client.Pages
{
    [Route("/download")]
    public class Download : ComponentBase
    {
        [Inject] private IStringLocalizer<EZIDSharedComponents.ResourceFiles.Resource> _localizer { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "pt-lg-4 px-lg-4 px-2 pt-2");
            builder.OpenComponent<PageTitle>(2);
            // A resource lookup for a missing key returns the key name itself, so the title text
            // is never null.
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(title => title.AddContent(4, _localizer["DownloadEZSC"].Value)));
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\n    ");
            builder.OpenComponent<DownloadEZSmartCardComponent>(6);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
