// Stand-in for the XFComponents library, which no registry serves: only the members this app uses.
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFComponents.Ext;

[assembly: Dependency(typeof(PopupManager))]
namespace XFComponents.Ext
{
    public class ContentPageExt : ContentPage { }

    public class ListView : Xamarin.Forms.ListView
    {
        public static readonly BindableProperty ItemTappedCommandProperty = BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(ListView));

        public ICommand ItemTappedCommand { get => (ICommand)GetValue(ItemTappedCommandProperty); set => SetValue(ItemTappedCommandProperty, value); }

        public ListView()
        {
            ItemTapped += (sender, e) => ItemTappedCommand?.Execute(e.Item);
        }
    }

    public class IconButton : Image
    {
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(IconButton));

        public static readonly BindableProperty TappedCommandParametersProperty = BindableProperty.Create(nameof(TappedCommandParameters), typeof(object), typeof(IconButton));

        public ICommand TappedCommand { get => (ICommand)GetValue(TappedCommandProperty); set => SetValue(TappedCommandProperty, value); }

        public object TappedCommandParameters { get => GetValue(TappedCommandParametersProperty); set => SetValue(TappedCommandParametersProperty, value); }

        public IconButton()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => TappedCommand?.Execute(TappedCommandParameters)) });
        }
    }

    public class IconExtension : IMarkupExtension
    {
        public string Icon { get; set; }

        public Color Color { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider) => new FontImageSource { Glyph = Icon, Color = Color };
    }

    public class PopupManager
    {
        public Task LoadingPopup(string texto) => PopupNavigation.Instance.PushAsync(new PopupPage { Content = new Label { Text = texto } });

        public void ClosePopup() => PopupNavigation.Instance.PopAsync();

        public void CloseAllPopup() => PopupNavigation.Instance.PopAllAsync();
    }
}
