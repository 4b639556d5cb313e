using System.Security.Claims;
using System.Text;
using System.Text.Json;
using BlazorApplicationInsights;
using BlazorApplicationInsights.Interfaces;
using Bunit.TestDoubles;
using EZIDSharedComponents.Models;
using EZIDWeb.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Client.Tests
{
    /// <summary>One backend stand-in for all page tests; each test isolates its state in a tenant of its own.</summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<WebApplicationFactory<Program>> { }

    public record User(string Name, string Upn, string Id);

    /// <summary>
    /// Renders the client's pages with the services Program.cs registers, the real
    /// HTTPClientBackendService reaching the backend stand-in in-process, and a signed-in user.
    /// </summary>
    [Collection("server")]
    public abstract class PageTestBase : BunitContext, IAsyncLifetime
    {
        public const string DirectoryTenant = "7d3c1b2a-4e5f-4a6b-8c9d-0e1f2a3b4c5d";
        protected static readonly User Alice = new("Alice Admin", "alice@contoso.test", "a1a1a1a1-0000-4000-8000-000000000001");
        protected static readonly User Bob = new("Bob Requester", "bob@contoso.test", "b2b2b2b2-0000-4000-8000-000000000002");
        protected static readonly User Carol = new("Carol Reviewer", "carol@contoso.test", "c3c3c3c3-0000-4000-8000-000000000003");
        protected static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        protected readonly TokenHandler Token = new();
        protected readonly HTTPClientBackendService Api;
        private readonly BunitAuthorizationContext _auth;

        protected PageTestBase(WebApplicationFactory<Program> server)
        {
            JSInterop.Mode = JSRuntimeMode.Loose;
            IConfiguration config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["BackendUrl"] = "/" }).Build();
            Api = new HTTPClientBackendService(server.CreateDefaultClient(Token), config);
            Services.AddSingleton(config);
            Services.AddSingleton(Api);
            Services.AddSingleton(new AADHTTPClientBackendService(server.CreateDefaultClient(new Uri("http://localhost/graph/"))));
            Services.AddScoped<AppStoreModel>();
            Services.AddScoped<IApplicationInsights, ConsoleApplicationInsights>();
            Services.AddMudServices();
            Services.AddLocalization();
            _auth = AddAuthorization();
            SignIn(Alice);
            Render<MudPopoverProvider>();
        }

        Task IAsyncLifetime.InitializeAsync() => Task.CompletedTask;
        Task IAsyncLifetime.DisposeAsync() => base.DisposeAsync().AsTask();

        /// <summary>Signs the user in on the page side and in the access token the backend reads.</summary>
        protected void SignIn(User user)
        {
            Token.User = user;
            _auth.SetAuthorized(user.Name);
            _auth.SetClaims(new Claim("name", user.Name), new Claim("preferred_username", user.Upn), new Claim("uid", user.Id), new Claim("iss", Token.Tenant));
        }

        /// <summary>Changes each input once it is shown, waiting for the page's handler to finish.</summary>
        protected static async Task Fill<T>(IRenderedComponent<T> cut, params (string Id, object Value)[] fields) where T : IComponent
        {
            foreach ((string id, object value) in fields)
            {
                await cut.WaitForElement("#" + id, Wait).ChangeAsync(new ChangeEventArgs { Value = value });
            }
        }

        /// <summary>Clicks the button with this text once it is shown, waiting for the page's handler to finish.</summary>
        protected static Task Press<T>(IRenderedComponent<T> cut, string text) where T : IComponent
        {
            cut.WaitForState(() => cut.FindAll("button").Any(b => b.TextContent.Trim() == text), Wait);
            return cut.FindAll("button").First(b => b.TextContent.Trim() == text).ClickAsync(new());
        }

        protected IEnumerable<string> Snackbars => Services.GetRequiredService<ISnackbar>().ShownSnackbars.Select(s => s.Message);

        protected void NavigateTo(string relative) => Services.GetRequiredService<NavigationManager>().NavigateTo(relative);

        /// <summary>Calls the backend as the current token user; returns the reply, unwrapped once more when it is an APIResultModel.</summary>
        protected async Task<string> Call(string path, object body = null)
        {
            APIResultModel reply = body == null ? await Api.CallGetApiAsync("http://localhost/" + path) : await Api.PostToBackend("http://localhost/" + path, JsonSerializer.Serialize(body));
            Assert.True(reply.Success, reply.Message);
            if (reply.Message.StartsWith("{\"Success\""))
            {
                reply = JsonSerializer.Deserialize<APIResultModel>(reply.Message);
                Assert.True(reply.Success, reply.Message);
            }
            return reply.Message;
        }

        /// <summary>A subscription owned by Alice, in the United States, offering two card types.</summary>
        protected Task CreateSubscriptionAsync(Action<SubscriptionModel> change = null)
        {
            SubscriptionModel sub = new() { Owners = { Admin(Alice) }, Countries = { new DBSupportedCountries("United States", "US") } };
            sub.Subscription.Certificate = "cert-" + Token.Tenant;
            sub.Subscription.AvailableSCTypes = $"{EZIDConstants.YK5C},{EZIDConstants.YK5CNANO}";
            change?.Invoke(sub);
            return Call("api/Subscription/CreateSubscription", sub);
        }

        protected static AADObjectModel Admin(User user) => new(user.Id, user.Name, "User");

        protected Task RequestCardAsync(string reason, string type = EZIDConstants.YK5C) => Call("api/SmartCard/RequestSmartCard", new SCRequestModel
        {
            SCType = type, Country = "United States", Address = "1 Main St", City = "Springfield", State = "IL", ZipCode = "62701", ReasonForRequest = reason
        });

        /// <summary>Adds "Authorization: Bearer stub.&lt;claims&gt;" for the chosen user in this test's own tenant, and records each request.</summary>
        public class TokenHandler : DelegatingHandler
        {
            public string Tenant { get; set; } = Guid.NewGuid().ToString();
            public User User { get; set; }
            public List<string> Requests { get; } = new();
            /// <summary>A request whose path contains this text fails as a timed-out request does.</summary>
            public string TimeOut { get; set; }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                lock (Requests) Requests.Add(request.RequestUri!.PathAndQuery);
                if (TimeOut != null && request.RequestUri.AbsolutePath.Contains(TimeOut)) throw new TaskCanceledException("The request timed out.");
                string claims = JsonSerializer.Serialize(new Dictionary<string, string>
                {
                    ["iss"] = Tenant, ["uid"] = User.Id, ["name"] = User.Name, ["preferred_username"] = User.Upn,
                    ["http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier"] = User.Upn
                });
                request.Headers.Authorization = new("Bearer", "stub." + Base64UrlTextEncoder.Encode(Encoding.UTF8.GetBytes(claims)));
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
