/*
 * Sets up an interactive-server Razor components app with the IxleLix services and serves
 * node_modules under /lib.
 */
using IxleLix.App;
using IxleLix.App.Components.Pages;
using Microsoft.Extensions.FileProviders;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorComponents()
    .AddInteractiveServerComponents();
builder.Services.AddIxleLixServices(builder.Configuration);

var app = builder.Build();

// PhysicalFileProvider throws DirectoryNotFoundException if node_modules does not exist under the
// content root at startup.
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(builder.Environment.ContentRootPath, "node_modules")),
    RequestPath = "/lib"
});
app.UseAntiforgery();

app.MapStaticAssets();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(typeof(FavouritesPage).Assembly);

app.Run();
