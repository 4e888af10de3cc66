/*
 * A compiled-XAML Xamarin.Forms page that loads its markup and hides the navigation bar's back
 * button.
 */
using Prism.Logging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalteBex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DieselRefillPage : ContentPage
    {
        public DieselRefillPage()
        {
            InitializeComponent();
            // Only affects the navigation bar when this page is hosted inside a NavigationPage.
            NavigationPage.SetHasBackButton(this, false);
        }
    }
}
