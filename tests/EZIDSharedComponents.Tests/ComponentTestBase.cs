/*
 * Gives component tests a bUnit context with MudBlazor, localization, an in-memory configuration
 * and a real HTTPClientBackendService whose HttpClient sends everything through RecordingHandler.
 * A test sets Backend.Reply before acting if it needs another answer, then reads Backend.Requests
 * for the method, URL and body the component sent, and SnackbarMessages for what the user was
 * told. The popover host is rendered in the constructor, so it exists before any component under
 * test.
 */
using System.Net;
using System.Text.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;

namespace EZIDSharedComponents.Tests
{
    /// <summary>
    /// Renders components with MudBlazor, the localizer and the real HTTPClientBackendService over
    /// a handler that records each request and answers with a double-wrapped reply.
    /// </summary>
    public abstract class ComponentTestBase : BunitContext, IAsyncLifetime
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty request
        /// list and the default reply.
        /// </summary>
        protected readonly RecordingHandler Backend = new RecordingHandler();

        protected ComponentTestBase()
        {
            // Loose mode answers JS interop calls the test has not set up with default values
            // instead of failing the render.
            JSInterop.Mode = JSRuntimeMode.Loose;
            Services.AddMudServices();
            Services.AddLocalization();
            // Components read these settings; the download test expects InstallerUrl as its link
            // target.
            IConfiguration config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["BackendUrl"] = "/",
                ["InstallerUrl"] = "downloads/EZSmartCardSetup.msi"
            }).Build();
            // The same configuration instance is handed to the backend service below.
            Services.AddSingleton(config);
            Services.AddSingleton(new HTTPClientBackendService(new HttpClient(Backend) { BaseAddress = new Uri("http://localhost/") }, config));
            // MudBlazor components that open popovers, such as selects, need this provider
            // rendered in the same context.
            Render<MudPopoverProvider>();
        }

        // MudBlazor's services are only async-disposable, so the container is disposed asynchronously.
        Task IAsyncLifetime.InitializeAsync() => Task.CompletedTask;
        Task IAsyncLifetime.DisposeAsync() => base.DisposeAsync().AsTask();

        /// <summary>
        /// Reads the messages of the snackbars currently shown, so a test sees whatever the
        /// component added.
        /// </summary>
        protected IEnumerable<string> SnackbarMessages =>
            Services.GetRequiredService<ISnackbar>().ShownSnackbars.Select(s => s.Message);

        public class RecordingHandler : HttpMessageHandler
        {
            public List<(HttpMethod Method, string Url, string Body)> Requests { get; } = new();
            /// <summary>
            /// Success with "Done" by default, which the save tests look for in the snackbars.
            /// </summary>
            public APIResultModel Reply { get; set; } = new APIResultModel(true, "Done");

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Requests without content, such as deletes, are recorded with a null body.
                string body = request.Content == null ? null : await request.Content.ReadAsStringAsync(cancellationToken);
                Requests.Add((request.Method, request.RequestUri!.AbsoluteUri, body));
                // Every request gets status 200 with the serialized Reply, whatever its URL or
                // method.
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(JsonSerializer.Serialize(Reply)) };
            }
        }
    }
}
