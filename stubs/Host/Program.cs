// Stand-in for the phone.
using System.Reflection;
using GalteBex;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

var phone = new Phone();
Device.PlatformServices = DispatchProxy.Create<IPlatformServices, PlatformServices>();
DependencyService.RegisterSingleton<ICamera>(phone);
DependencyService.RegisterSingleton<ISystemResourcesProvider>(phone);
MessagingCenter.Subscribe<Page, AlertArguments>(phone, Page.AlertSignalName, (page, alert) =>
{
    // Prints the alert and answers true at once, where Xamarin.Forms on a device shows a dialog
    // and waits for a tap.
    Console.WriteLine("ALERT " + alert.Message);
    alert.SetResult(true);
});
SynchronizationContext.SetSynchronizationContext(phone);
new App().MainPage.IsPlatformEnabled = true;
var views = Leaves(Application.Current.MainPage).Cast<View>().ToList();
Show();
for (string line; (line = Console.ReadLine()) != null; Show())
{
    var words = line.Split(' ', 2);
    var view = views[int.Parse(words[0])];
    if (view is Entry entry)
        entry.Text = words[1];
    else
        ((view as Button)?.Command ?? ((TapGestureRecognizer)view.GestureRecognizers[0]).Command).Execute(null);
}

void Show()
{
    SpinWait.SpinUntil(() => phone.Running == 0);
    foreach (var view in views)
        Console.WriteLine($"{views.IndexOf(view)} {(view as Image)?.Source ?? ((dynamic)view).Text}{(view.IsVisible ? "" : " (hidden)")}");
}

static IEnumerable<Element> Leaves(Element element) => element.LogicalChildren.SelectMany(Leaves).DefaultIfEmpty(element);

class Phone : SynchronizationContext, ICamera, ISystemResourcesProvider
{
    public int Running;

    public override void OperationStarted() => Interlocked.Increment(ref Running);

    public override void OperationCompleted() => Interlocked.Decrement(ref Running);

    public byte[] TakePhoto() => File.ReadAllBytes(Console.ReadLine());

    public IResourceDictionary GetSystemResources() => new ResourceDictionary();
}

class PlatformServices : DispatchProxy
{
    protected override object Invoke(MethodInfo method, object[] args) =>
        method.Name == "GetAssemblies" ? AppDomain.CurrentDomain.GetAssemblies() : method.ReturnType.IsValueType ? Activator.CreateInstance(method.ReturnType) : null;
}
