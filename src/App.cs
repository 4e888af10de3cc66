/*
 * Opens DieselRefillPage inside a NavigationPage and declares ICamera, which returns photo bytes.
 */
using GalteBex.Views;
using Xamarin.Forms;

namespace GalteBex
{
    public class App : Application
    {
        public App() => MainPage = new NavigationPage(new DieselRefillPage());
    }

    public interface ICamera
    {
        byte[] TakePhoto();
    }
}
