/*
 * Starts the web host by registering the module tree rooted at StretchWebHostModule and building
 * the app. It then initializes ABP against the built provider and wires static files, routing,
 * authentication, authorization, Razor Pages and controllers.
 */
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Volo.Abp;
using Zalvotia.Ics.Stretch.Web.Host;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddApplication<StretchWebHostModule>();
var app = builder.Build();
app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().Initialize(app.Services);
app.UseStaticFiles();
// The npm packages (npm ci in this folder) are served at /libs.
var nodeModules = Directory.CreateDirectory(Path.Combine(app.Environment.ContentRootPath, "node_modules")).FullName;
// The folder is created first because PhysicalFileProvider needs an existing root directory.
app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(nodeModules), RequestPath = "/libs" });
app.UseRouting();
app.UseAuthentication();
app.UseAuthorization();
app.MapRazorPages();
app.MapControllers();
app.Run();

public partial class Program
{
}
