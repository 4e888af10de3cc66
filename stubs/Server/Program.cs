// Stand-in for the app's server: serves the tower on its command line and keeps the photos and refills it is sent.
using System.Text.Json;

var app = WebApplication.Create(args);
var photos = new List<byte[]>();
var refills = new List<JsonElement>();
app.MapGet("/bts", () => new { BtsCode = app.Configuration["BtsCode"], BtsName = app.Configuration["BtsName"], BtsAddress = app.Configuration["BtsAddress"] });
app.MapGet("/refills", () => refills);
app.MapPost("/photos/{btsCode}/{photo}", async (string btsCode, string photo, Stream body) =>
{
    var bytes = new MemoryStream();
    await body.CopyToAsync(bytes);
    photos.Add(bytes.ToArray());
    Console.WriteLine($"Photo {photo} of {btsCode}: {bytes.Length} bytes");
});
app.MapPost("/refills", (JsonElement refill) =>
{
    refills.Add(refill);
    Console.WriteLine("Refill " + refill);
});
app.Run();
