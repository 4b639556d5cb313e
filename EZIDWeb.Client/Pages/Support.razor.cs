/*
 * Renders the support page, which requires an authorized user, as the shared SupportComponent
 * inside a padded accordion container.
 */
using EZIDSharedComponents.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/Support")]
    public class Support : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "pt-lg-4 px-lg-4 px-2 pt-2");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "accordion");
            // The component is given no parameters.
            builder.OpenComponent<SupportComponent>(4);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
