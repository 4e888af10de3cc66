using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Mvvm;
using Xamarin.Forms;

namespace GalteBex.ViewModels
{
    public class DieselRefillPageViewModel : BindableBase
    {
        readonly ServerClient _server = new ServerClient();
        string _btsCode, _btsName, _btsAddress, _initialQuantity, _filledQuantity;
        bool _hmrPhotoUploaded, _ebPhotoUploaded, _gsuPhotoUploaded, _dieselBillPhotoUploaded;

        public DieselRefillPageViewModel() => LoadBts();

        public string BtsCode { get => _btsCode; set => SetProperty(ref _btsCode, value); }
        public string BtsName { get => _btsName; set => SetProperty(ref _btsName, value); }
        public string BtsAddress { get => _btsAddress; set => SetProperty(ref _btsAddress, value); }
        public string InitialQuantity { get => _initialQuantity; set => SetProperty(ref _initialQuantity, value); }
        public string FilledQuantity { get => _filledQuantity; set => SetProperty(ref _filledQuantity, value); }
        public bool HMRPhotoUploaded { get => _hmrPhotoUploaded; set => SetProperty(ref _hmrPhotoUploaded, value); }
        public bool EBPhotoUploaded { get => _ebPhotoUploaded; set => SetProperty(ref _ebPhotoUploaded, value); }
        public bool GSUPhotoUploaded { get => _gsuPhotoUploaded; set => SetProperty(ref _gsuPhotoUploaded, value); }
        public bool DieselBillPhotoUploaded { get => _dieselBillPhotoUploaded; set => SetProperty(ref _dieselBillPhotoUploaded, value); }
        public ICommand TakeHMRPhotoCommand => new Command(async () => HMRPhotoUploaded = await TakePhotoAsync("HMR"));
        public ICommand TakeEBPhotoCommand => new Command(async () => EBPhotoUploaded = await TakePhotoAsync("EB"));
        public ICommand TakeGSUPhotoCommand => new Command(async () => GSUPhotoUploaded = await TakePhotoAsync("GSU"));
        public ICommand TakeDieselBillPhotoCommand => new Command(async () => DieselBillPhotoUploaded = await TakePhotoAsync("DieselBill"));
        public ICommand RefillDieselCommand => new Command(RefillDiesel);
        public ICommand ResetCommand => new Command(Reset);

        async void LoadBts() => await _server.LoadBtsAsync(this);

        async Task<bool> TakePhotoAsync(string photo)
        {
            await _server.UploadPhotoAsync(BtsCode, photo, await DependencyService.Get<ICamera>().TakePhotoAsync());
            return true;
        }

        async void RefillDiesel()
        {
            var missing = string.IsNullOrEmpty(InitialQuantity) || string.IsNullOrEmpty(FilledQuantity) ? "A quantity is missing"
                : HMRPhotoUploaded && EBPhotoUploaded && GSUPhotoUploaded && DieselBillPhotoUploaded ? null : "A photo is missing";
            if (missing == null)
            {
                await _server.PostRefillAsync(new { BtsCode, InitialQuantity, FilledQuantity });
                Reset();
            }
            await Application.Current.MainPage.DisplayAlert("Diesel Refill", missing ?? "Diesel refill submitted", "OK");
        }

        void Reset()
        {
            InitialQuantity = FilledQuantity = null;
            HMRPhotoUploaded = EBPhotoUploaded = GSUPhotoUploaded = DieselBillPhotoUploaded = false;
        }
    }
}
