/*
 * Builds the navigation menu's render tree by hand: a logo, a list whose signed-in section is
 * wrapped in AuthorizeView, and a public documentation link. Signed-in users always get Home,
 * Pending Requests and Support, while admin-only items depend on the isAdmin, isAuditAdmin and
 * isHRAdmin flags. Every list entry is emitted through AddNavItem, which takes each item's base
 * sequence number.
 */
using EZIDWeb.Client.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.Extensions.Localization;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Client.Shared
{
    public partial class NavMenu : NavMenuBase
    {
        /// <summary>
        /// Added as a value-less attribute on every emitted element so that scoped CSS rules for
        /// this component match the generated markup.
        /// </summary>
        private const string ScopeAttribute = "b-dlvmux1jqt";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, $"<div class=\"logo text-center mt-4 mb-5\" {ScopeAttribute}><img src=\"/images/app/Logo.png\" {ScopeAttribute}></div>\n\n");
            builder.OpenElement(1, "ul");
            builder.AddAttribute(2, "class", "nav flex-column flex-nowrap overflow-hidden");
            builder.AddAttribute(3, ScopeAttribute);
            builder.OpenComponent<AuthorizeView>(4);
            // The authentication state passed in is ignored, and the same item list is rendered
            // for any signed-in user; only the role flags change which entries appear.
            builder.AddAttribute(5, "Authorized", (RenderFragment<AuthenticationState>)(context => BuildAuthorizedItems));
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\n\n    ");
            // Sits outside AuthorizeView, so this link shows whether or not the user is signed in.
            AddNavItem(builder, 100, "https://www.product.example/docs/", "fa-file-alt", "Docs", false, "nav-link text-truncate");
            builder.CloseElement();
        }

        private void BuildAuthorizedItems(RenderTreeBuilder builder)
        {
            AddNavItem(builder, 10, "/", "fa-home", "Home", true);
            if (isAdmin)
            {
                AddNavItem(builder, 20, "dashboard", "fa-chart-pie", "Dashboard", true);
                AddNavItem(builder, 30, "Settings", "fa-cog", "Settings", false);
                AddNavItem(builder, 40, "Domains", "fa-passport", "Domain Settings", true);
            }
            if (isAuditAdmin)
            {
                AddNavItem(builder, 50, "Audit", "fa-clipboard-list", "Audit Logs", false);
            }
            if (isHRAdmin)
            {
                AddNavItem(builder, 60, "HRInfo", "fa-address-book", "HR Information", false);
            }
            AddNavItem(builder, 70, "ReviewRequests", "fa-thumbs-up", "Pending Requests", false);
            AddNavItem(builder, 80, "Support", "fa-comment", "Support", false);
        }

        /// <summary>
        /// Uses sequence through sequence + 9, so callers space items ten apart: Home at 10 takes
        /// 10–19 and Dashboard at 20 takes 20–29, which keeps sequence numbers from colliding.
        /// </summary>
        private static void AddNavItem(RenderTreeBuilder builder, int sequence, string href, string icon, string text, bool matchAll, string linkClass = "nav-link")
        {
            builder.OpenElement(sequence, "li");
            builder.AddAttribute(sequence + 1, "class", "nav-item");
            builder.AddAttribute(sequence + 2, ScopeAttribute);
            builder.OpenComponent<NavLink>(sequence + 3);
            builder.AddComponentParameter(sequence + 4, "class", linkClass);
            builder.AddComponentParameter(sequence + 5, "href", href);
            // Without NavLinkMatch.All, NavLink matches by prefix, so an item like Home ("/")
            // would show as active on every page.
            if (matchAll)
            {
                builder.AddComponentParameter(sequence + 6, "Match", NavLinkMatch.All);
            }
            builder.AddAttribute(sequence + 7, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(sequence + 8, $"<i class=\"fas {icon}\" {ScopeAttribute}></i>\n");
                content.AddMarkupContent(sequence + 9, $"<p class=\" d-sm-inline\" {ScopeAttribute}>\n{text}\n</p>");
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
