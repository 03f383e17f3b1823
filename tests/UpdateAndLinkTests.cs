/*
 * Tests the update check against a local HTTP listener that serves stub files. It also tests the
 * About page link, with the stubs folder placed first on PATH, by waiting for a log file to show
 * the web address.
 */
using System.Net;
using System.Net.Sockets;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using file_backup_application.Helper;
using file_backup_application.Views;

namespace file_backup_application.Tests;

public class UpdateAndLinkTests
{
    private static async Task<file_backup_application_service.Models.LatestVersionInfo> CheckAgainstLoopback(int statusCode)
    {
        // Binding port 0 lets the operating system pick a free port, which is then released so the
        // HttpListener can claim it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var baseUrl = $"http://127.0.0.1:{port}/";
        using var listener = new HttpListener();
        listener.Prefixes.Add(baseUrl);
        listener.Start();
        var serve = Task.Run(async () =>
        {
            var context = await listener.GetContextAsync();
            context.Response.StatusCode = statusCode;
            // Serves the stub file named by the request path with the chosen status code, so a 500
            // response still carries a body.
            var body = await File.ReadAllBytesAsync(Path.Combine(TestApp.RepositoryRoot(), "stubs", "update-server", context.Request.Url!.AbsolutePath.TrimStart('/')));
            await context.Response.OutputStream.WriteAsync(body);
            context.Response.Close();
        });
        // This is set before the check so the update lookup targets the loopback listener, and it
        // is cleared in finally so later tests do not inherit it.
        Environment.SetEnvironmentVariable("SORT_UPDATE_URL", baseUrl);
        try
        {
            var info = await VersionUpdateHelper.CheckLatestVersion();
            // Awaited so that a failure while serving the request surfaces in the test.
            await serve;
            return info;
        }
        finally
        {
            Environment.SetEnvironmentVariable("SORT_UPDATE_URL", null);
        }
    }

    [Fact]
    public async Task UpdateCheckReadsStubVersion()
    {
        var info = await CheckAgainstLoopback(200);

        Assert.Equal("1.2.0", info.LatestVersion);
        Assert.StartsWith("http://127.0.0.1:", info.DownloadUrl);
        Assert.EndsWith("/#download", info.DownloadUrl);
        Assert.True(info.UpdateAvailable);
    }

    [Fact]
    public async Task UpdateCheckErrorMeansNoUpdate() =>
        Assert.False((await CheckAgainstLoopback(500)).UpdateAvailable);

    [AvaloniaFact]
    public void AboutLinkOpensWebSite()
    {
        var log = Path.Combine(Directory.CreateTempSubdirectory().FullName, "opened.log");
        var path = Environment.GetEnvironmentVariable("PATH");
        // Prepends the stubs folder with a colon separator, the Unix PATH format, so programs in
        // stubs take precedence. XDG_OPEN_LOG names the file where the opened address should
        // appear.
        Environment.SetEnvironmentVariable("PATH", Path.Combine(TestApp.RepositoryRoot(), "stubs") + ":" + path);
        Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
        try
        {
            var window = TestApp.OpenMainWindow();
            window.Navigate(1);
            Assert.True(window.Shows<AboutPageView>());
            window.Button("Link").Press();

            Assert.True(TestApp.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("https://sort.example/")));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", null);
        }
    }
}
