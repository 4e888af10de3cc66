using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace GalteBex
{
    public interface ICamera
    {
        Task<byte[]> TakePhotoAsync();
    }

    public class ServerClient
    {
        static readonly HttpClient Http = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("GALTEBEX_SERVER") ?? "http://127.0.0.1:5000/") };

        public async Task LoadBtsAsync(object target) => JsonConvert.PopulateObject(await Http.GetStringAsync("bts"), target);

        public Task UploadPhotoAsync(string btsCode, string photo, byte[] bytes) => PostAsync($"photos/{btsCode}/{photo}", new ByteArrayContent(bytes));

        public Task PostRefillAsync(object refill) => PostAsync("refills", new StringContent(JsonConvert.SerializeObject(refill), Encoding.UTF8, "application/json"));

        async Task PostAsync(string path, HttpContent content) => (await Http.PostAsync(path, content)).EnsureSuccessStatusCode();
    }
}
