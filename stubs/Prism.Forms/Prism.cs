// Stand-in for Prism.Forms.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty = BindableProperty.CreateAttached("AutowireViewModel", typeof(bool), typeof(ViewModelLocator), false,
            propertyChanged: (view, oldValue, newValue) => { if ((bool)newValue) view.BindingContext = Activator.CreateInstance(view.GetType().Assembly.GetType(view.GetType().FullName.Replace(".Views.", ".ViewModels.") + "ViewModel", true)); });

        public static bool GetAutowireViewModel(BindableObject view) => (bool)view.GetValue(AutowireViewModelProperty);
    }

    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // Raises PropertyChanged even for an unchanged value, unlike Prism, which skips equal
            // values and returns false.
            storage = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

namespace Prism.Logging
{
    public interface ILoggerFacade
    {
    }
}
