/*
 * Embeds an external validation page. The "faceID" query value is accepted only when it is an
 * absolute http or https URI; it then becomes the src of an iframe that is allowed camera,
 * microphone and geolocation access. Otherwise a red notice is shown.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.WebUtilities;

namespace EZIDWeb.Client.Pages
{
    [Route("/FaceID")]
    public class FaceID : ComponentBase
    {
        private string _faceIdURI;

        [Inject] private NavigationManager _navigationManager { get; set; }

        protected override void OnInitialized()
        {
            if (QueryHelpers.ParseQuery(_navigationManager?.ToAbsoluteUri(_navigationManager.Uri)?.Query).TryGetValue("faceID", out var faceIdValue)
                && IsWebUri(faceIdValue.ToString()))
                _faceIdURI = faceIdValue;
        }

        private static bool IsWebUri(string value)
        {
            return Uri.TryCreate(value, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Returning right after the iframe keeps the notice from being rendered beside it.
            if (!string.IsNullOrWhiteSpace(_faceIdURI))
            {
                builder.OpenElement(0, "iframe");
                builder.AddAttribute(1, "id", "XpressID-iframe");
                builder.AddAttribute(2, "allow", "camera; microphone; geolocation;");
                builder.AddAttribute(3, "src", _faceIdURI);
                builder.CloseElement();
                return;
            }
            builder.AddMarkupContent(4, "<div class=\"pt-lg-4 px-lg-4 px-2 pt-2\"><h4 style=\"color: firebrick\">No Valid validation URL was given</h4></div>");
        }
    }
}
