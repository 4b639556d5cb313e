using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
namespace EZIDWeb.Client.Shared
{
    public partial class NotAuthorizedComponent
    {
        /// <summary>
        /// Provides localized text from the shared resource file for this component.
        /// </summary>
        [Inject]
        private IStringLocalizer<EZIDSharedComponents.ResourceFiles.Resource> _localizer { get; set; }
    }
}
