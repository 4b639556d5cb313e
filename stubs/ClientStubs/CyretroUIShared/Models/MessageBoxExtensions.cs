// Stand-in for the maker's CyretroUIShared ShowMessageBox extension on ISnackbar: a confirmation shown
// as a snackbar that stays until the user answers. Yes gives true, no gives false, cancel or closing
// the snackbar gives null.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace CyretroUIShared.Models
{
    public static class MessageBoxExtensions
    {
        public static async Task<bool?> ShowMessageBox(this ISnackbar snackbar, string title, string message, string yesText = "OK", string noText = null, string cancelText = null)
        {
            TaskCompletionSource<bool?> answer = new();
            Snackbar shown = null;

            void Answer(bool? value)
            {
                if (answer.TrySetResult(value) && shown != null)
                {
                    snackbar.Remove(shown);
                }
            }

            void Content(RenderTreeBuilder builder)
            {
                builder.OpenElement(0, "div");
                builder.OpenElement(1, "strong");
                builder.AddContent(2, title);
                builder.CloseElement();
                builder.OpenElement(3, "div");
                builder.AddContent(4, message);
                builder.CloseElement();
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "style", "margin-top:8px;display:flex;gap:8px");
                // Each button is shown only when its text is given.
                AddButton(builder, 7, yesText, Color.Primary, () => Answer(true));
                AddButton(builder, 8, noText, Color.Secondary, () => Answer(false));
                AddButton(builder, 9, cancelText, Color.Dark, () => Answer(null));
                builder.CloseElement();
                builder.CloseElement();
            }

            shown = snackbar.Add(Content, Severity.Normal, options =>
            {
                options.RequireInteraction = true;
                options.ShowCloseIcon = true;
                options.DuplicatesBehavior = SnackbarDuplicatesBehavior.Allow;
            });
            if (shown == null)
            {
                return null;
            }
            // Closing the snackbar any other way (close icon, navigation) counts as cancel.
            shown.OnClose += _ => answer.TrySetResult(null);
            return await answer.Task;
        }

        private static void AddButton(RenderTreeBuilder builder, int sequence, string text, Color color, Action onClick)
        {
            builder.OpenRegion(sequence);
            if (text != null)
            {
                builder.OpenComponent<MudButton>(0);
                builder.AddComponentParameter(1, nameof(MudButton.Variant), Variant.Filled);
                builder.AddComponentParameter(2, nameof(MudButton.Color), color);
                builder.AddComponentParameter(3, nameof(MudButton.Size), Size.Small);
                builder.AddComponentParameter(4, nameof(MudButton.OnClick), EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(onClick.Target, onClick));
                builder.AddComponentParameter(5, nameof(MudButton.ChildContent), (RenderFragment)(b => b.AddContent(0, text)));
                builder.CloseComponent();
            }
            builder.CloseRegion();
        }
    }
}
