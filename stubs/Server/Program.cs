// Stand-in servers for the game client, in one local process that the client uses as its HTTP proxy (HTTP_PROXY and
// HTTPS_PROXY point here, so requests arrive in absolute form and are routed on their path):
// - the resource server (a small working replacement): GET under the remote resource path serves the file of the same
//   relative name from a folder (404 when missing);
// - the game server (plain stand-in): POST /user/netlogin with form field sauth_json answers {"Status":100,"username":..};
// - the payment service (billing, answers unpaid): HTTPS CONNECT is refused, so the client's order request fails.
// Usage: StubServer [port (default 8888)] [resource folder (default src/StreamingAssets)]; binds 127.0.0.1 only.
using System;
using System.IO;
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

// The path of GameContext's remote baseAssetURL.
const string ResourcePath = "/S01_TianDaoMoNiQi_CS_data/DoAndroid/";

int port = args.Length > 0 ? int.Parse(args[0]) : 8888;
string root = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine("src", "StreamingAssets"));

WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
builder.WebHost.UseKestrel(o => o.Listen(IPAddress.Loopback, port));
builder.Logging.ClearProviders();
WebApplication app = builder.Build();

app.Run(async ctx =>
{
    HttpRequest req = ctx.Request;
    Console.WriteLine(req.Method + " " + ctx.Features.Get<IHttpRequestFeature>().RawTarget + " " + req.Protocol);
    string path = req.Path.Value ?? "";
    if (HttpMethods.IsConnect(req.Method))
    {
        ctx.Response.StatusCode = 403;          // no tunnels: the payment service stays unreachable
    }
    else if (HttpMethods.IsGet(req.Method) && path.StartsWith(ResourcePath))
    {
        string file = Path.GetFullPath(Path.Combine(root, path.Substring(ResourcePath.Length)));
        if (file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file))
        {
            ctx.Response.ContentType = "application/octet-stream";
            await ctx.Response.SendFileAsync(file);
        }
        else ctx.Response.StatusCode = 404;
    }
    else if (HttpMethods.IsPost(req.Method) && path == "/user/netlogin")
    {
        string username = null;
        if (req.HasFormContentType)
        {
            try
            {
                using JsonDocument doc = JsonDocument.Parse((string)(await req.ReadFormAsync())["sauth_json"]);
                if (doc.RootElement.TryGetProperty("username", out JsonElement u) && u.ValueKind == JsonValueKind.String)
                    username = u.GetString();
            }
            catch (Exception) { }
        }
        ctx.Response.ContentType = "application/json; charset=utf-8";
        await ctx.Response.WriteAsync(JsonSerializer.Serialize(username == null
            ? (object)new { Status = 0, msg = "sauth_json missing or unreadable" }
            : new { Status = 100, username = username }));
    }
    else ctx.Response.StatusCode = 404;
});

app.Start();    // listening from here on, so the first line tells a waiting caller it may connect
Console.WriteLine("stand-in servers on http://127.0.0.1:" + port + ", resources from " + root);
app.WaitForShutdown();
