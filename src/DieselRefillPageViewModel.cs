/*
 * Backs the diesel refill page. Construction fetches the tower's code, name and address from the
 * server. Each photo command captures bytes through the registered ICamera and posts them under
 * the tower code. The refill command posts both quantities once all four photo flags are set, then
 * clears the form. Every property setter raises a change notification so bound views refresh.
 */
using System.Text;
using System.Windows.Input;
using Newtonsoft.Json;
using Prism.Mvvm;
using Xamarin.Forms;

namespace GalteBex.ViewModels
{
    public class DieselRefillPageViewModel : BindableBase
    {
        static readonly HttpClient Server = new() { BaseAddress = new(Environment.GetEnvironmentVariable("GALTEBEX_SERVER") ?? "http://127.0.0.1:5000/") };

        /// <summary>
        /// The load is not awaited, so the tower fields are still null right after construction and
        /// fill in when the reply arrives.
        /// </summary>
        public DieselRefillPageViewModel() => LoadBts();

        public string BtsCode { get; set => SetProperty(ref field, value); }
        public string BtsName { get; set => SetProperty(ref field, value); }
        public string BtsAddress { get; set => SetProperty(ref field, value); }
        public string InitialQuantity { get; set => SetProperty(ref field, value); }
        public string FilledQuantity { get; set => SetProperty(ref field, value); }
        public bool HMRPhotoUploaded { get; set => SetProperty(ref field, value); }
        public bool EBPhotoUploaded { get; set => SetProperty(ref field, value); }
        public bool GSUPhotoUploaded { get; set => SetProperty(ref field, value); }
        public bool DieselBillPhotoUploaded { get; set => SetProperty(ref field, value); }
        /// <summary>
        /// Each get builds a new Command; the flag turns true only after the upload succeeds, since
        /// a failed post throws first.
        /// </summary>
        public ICommand TakeHMRPhotoCommand => new Command(async () => HMRPhotoUploaded = await UploadPhotoAsync("HMR"));
        public ICommand TakeEBPhotoCommand => new Command(async () => EBPhotoUploaded = await UploadPhotoAsync("EB"));
        public ICommand TakeGSUPhotoCommand => new Command(async () => GSUPhotoUploaded = await UploadPhotoAsync("GSU"));
        public ICommand TakeDieselBillPhotoCommand => new Command(async () => DieselBillPhotoUploaded = await UploadPhotoAsync("DieselBill"));
        public ICommand RefillDieselCommand => new Command(RefillDiesel);
        public ICommand ResetCommand => new Command(Reset);

        /// <summary>
        /// PopulateObject writes matching JSON properties through the public setters, so the tower
        /// fields raise change notifications; properties absent from the reply keep their values.
        /// </summary>
        async void LoadBts() => JsonConvert.PopulateObject(await Server.GetStringAsync("bts"), this);

        /// <summary>
        /// Posts the raw bytes to a path such as photos/TN-0042/HMR and returns true or throws,
        /// never false.
        /// </summary>
        async Task<bool> UploadPhotoAsync(string photo)
        {
            (await Server.PostAsync($"photos/{BtsCode}/{photo}", new ByteArrayContent(DependencyService.Get<ICamera>().TakePhoto()))).EnsureSuccessStatusCode();
            return true;
        }

        async void RefillDiesel()
        {
            // Quantities are checked before photos, so with both missing the quantity message
            // wins; null means nothing is missing.
            var missing = string.IsNullOrEmpty(InitialQuantity) || string.IsNullOrEmpty(FilledQuantity) ? "A quantity is missing"
                : HMRPhotoUploaded && EBPhotoUploaded && GSUPhotoUploaded && DieselBillPhotoUploaded ? null : "A photo is missing";
            if (missing == null)
            {
                // Only the tower code and both quantities go out, as strings, e.g.
                // {"BtsCode":"TN-0042","InitialQuantity":"45","FilledQuantity":"120"}.
                var refill = JsonConvert.SerializeObject(new { BtsCode, InitialQuantity, FilledQuantity });
                (await Server.PostAsync("refills", new StringContent(refill, Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();
                Reset();
            }
            await Application.Current.MainPage.DisplayAlert("Diesel Refill", missing ?? "Diesel refill submitted", "OK");
        }

        void Reset()
        {
            // Null still fails the IsNullOrEmpty check, so the next refill needs both quantities
            // again.
            InitialQuantity = FilledQuantity = null;
            HMRPhotoUploaded = EBPhotoUploaded = GSUPhotoUploaded = DieselBillPhotoUploaded = false;
        }
    }
}
