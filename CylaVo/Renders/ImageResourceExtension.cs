/*
 * XAML markup extension that loads Source as an image embedded as a resource in this assembly.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CylaVo.Renders
{
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return ImageSource.FromResource(Source, typeof(ImageResourceExtension).Assembly);
        }
    }
}
