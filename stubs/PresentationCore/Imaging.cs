// Stand-in for WPF's image types (PresentationCore), for Mono only, where WPF is missing:
// only the types and members that Model calls. It loads nothing and draws nothing.
using System;

namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : System.Windows.Media.ImageSource
    {
    }

    public class BitmapImage : BitmapSource
    {
        public Uri UriSource { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
