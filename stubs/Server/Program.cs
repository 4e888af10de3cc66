// Stand-in for the app's server.
using System.Text.Json;

var app = WebApplication.Create(args);
List<MemoryStream> photos = [];
List<JsonElement> refills = [];
var bts = app.Configuration;
app.MapGet("/bts", () => new { BtsCode = bts["BtsCode"], BtsName = bts["BtsName"], BtsAddress = bts["BtsAddress"] });
app.MapGet("/refills", () => refills);
app.MapPost("/photos/{btsCode}/{photo}", async (string btsCode, string photo, Stream body) =>
{
    var bytes = new MemoryStream();
    await body.CopyToAsync(bytes);
    photos.Add(bytes);
    Console.WriteLine($"Photo {photo} of {btsCode}: {bytes.Length} bytes");
});
app.MapPost("/refills", (JsonElement refill) =>
{
    refills.Add(refill);
    Console.WriteLine("Refill " + refill);
});
app.Run();
