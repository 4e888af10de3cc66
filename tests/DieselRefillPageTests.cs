/*
 * Runs Host.dll as a child process, writes view-index commands and photo file paths to its input,
 * and splits its output into screens at each "0 TOWER ID" line. PageShows looks only at the last
 * screen; Submit checks the alert after each press and the refill the server ended up storing.
 */
using System.Diagnostics;
using Xunit;

public class DieselRefillPageTests
{
    static string[] Pages(string input)
    {
        var phone = Process.Start(new ProcessStartInfo("dotnet", "Host.dll") { RedirectStandardInput = true, RedirectStandardOutput = true });
        phone.StandardInput.Write(input);
        phone.StandardInput.Close();
        // Element 0 is empty, and each later element holds one screen followed by any alert its
        // next command printed.
        return phone.StandardOutput.ReadToEnd().Split("0 TOWER ID");
    }

    [Theory]
    [InlineData("", "1 TN-0042\n2 Anna Nagar\n3 Chennai\n")]
    [InlineData("5 45\n5 1234", "5 45\n")]
    [InlineData("14\nHost.dll", "16 File: right.png\n")]
    [InlineData("5 45\n7 120\n8\nHost.dll\n21", "5 \n6 Filled Quantity\n7 \n8 File: addimage.png\n9 HMR Photo\n10 File: right.png (hidden)\n")]
    public void PageShows(string input, string shown) => Assert.Contains(shown, Pages(input)[^1]);

    [Fact]
    public async Task Submit()
    {
        var pages = Pages("5 45\n20\n7 120\n20\n8\nHost.dll\n11\nHost.dll\n14\nHost.dll\n17\nHost.dll\n20");
        Assert.EndsWith("ALERT A quantity is missing\n", pages[2]);
        Assert.EndsWith("ALERT A photo is missing\n", pages[4]);
        Assert.EndsWith("ALERT Diesel refill submitted\n", pages[^2]);
        Assert.Equal(pages[1], pages[^1]);
        var refills = await new HttpClient().GetStringAsync(Environment.GetEnvironmentVariable("GALTEBEX_SERVER") + "refills");
        Assert.Equal("[{\"BtsCode\":\"TN-0042\",\"InitialQuantity\":\"45\",\"FilledQuantity\":\"120\"}]", refills);
    }
}
