/*
 * Builds the app's master-detail shell, with a MasterMenu side panel and a WebView detail page
 * inside a navigation bar with custom colors.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CylaVo.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterPageView : MasterDetailPage
    {
        public MasterPageView()
        {
            // This constructor gives the WebView no source to load.
            var detailPage = new NavigationPage(new WebView())
            {
                BarBackgroundColor = Color.FromHex("#093162"),
                BarTextColor = Color.White,
            };
            Master = new MasterMenu();
            Detail = detailPage;
            
            InitializeComponent();
        }
    }
}
