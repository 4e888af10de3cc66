using System.Diagnostics;
using Xunit;

public class DieselRefillPageTests
{
    const string Photo = "Host.dll";

    static string[] Run(params string[] lines)
    {
        var phone = Process.Start(new ProcessStartInfo("dotnet", "Host.dll") { RedirectStandardInput = true, RedirectStandardOutput = true });
        phone.StandardInput.Write(string.Join("\n", lines));
        phone.StandardInput.Close();
        return phone.StandardOutput.ReadToEnd().Split("0 TOWER ID");
    }

    [Fact]
    public void OpeningShowsTheTowerTheServerServes() => Assert.StartsWith("\n1 TN-0042\n2 Anna Nagar\n3 Chennai\n", Run()[1]);

    [Fact]
    public void QuantityRefusesAFourthCharacter() => Assert.Contains("5 45\n", Run("5 45", "5 1234")[^1]);

    [Fact]
    public void PhotoIsUploadedAndTicked() => Assert.Contains("16 right.png\n", Run("14", Photo)[^1]);

    [Fact]
    public void SubmitSendsTheRefillOnlyWhenComplete()
    {
        var refills = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("GALTEBEX_SERVER")) };
        var refill = "{\"BtsCode\":\"TN-0042\",\"InitialQuantity\":\"45\",\"FilledQuantity\":\"120\"}";
        var sent = refills.GetStringAsync("refills").Result.Split(refill).Length;
        var pages = Run("5 45", "20", "7 120", "20", "8", Photo, "11", Photo, "14", Photo, "17", Photo, "20");
        Assert.EndsWith("ALERT A quantity is missing\n", pages[2]);
        Assert.EndsWith("ALERT A photo is missing\n", pages[4]);
        Assert.EndsWith("ALERT Diesel refill submitted\n", pages[^2]);
        Assert.Equal(pages[1], pages[^1]);
        Assert.Equal(sent + 1, refills.GetStringAsync("refills").Result.Split(refill).Length);
    }

    [Fact]
    public void CancelClears()
    {
        var pages = Run("5 45", "7 120", "8", Photo, "21");
        Assert.Equal(pages[1], pages[^1]);
    }
}
