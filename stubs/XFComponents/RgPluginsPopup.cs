// Stand-in for Rg.Plugins.Popup, which no registry serves here: a stack of popup pages shown above the app.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage { }
}

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        public List<PopupPage> PopupStack { get; } = new List<PopupPage>();

        /// <summary>
        /// Only stacks the page and completes at once; the real library also displays it.
        /// </summary>
        public Task PushAsync(PopupPage page)
        {
            PopupStack.Add(page);
            return Task.CompletedTask;
        }

        public Task PopAsync()
        {
            PopupStack.RemoveAt(PopupStack.Count - 1);
            return Task.CompletedTask;
        }

        public Task PopAllAsync()
        {
            PopupStack.Clear();
            return Task.CompletedTask;
        }
    }
}
