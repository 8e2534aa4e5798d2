/*
 * Declares, in the UC namespace, a Button subclass with its own ImageSource dependency property;
 * the get and set accessors only wrap GetValue and SetValue on the registered key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PhoneMusicKiller.UC
{
    public class CImageButton : Button
    {
        public static readonly DependencyProperty ImageSourceProperty =
           DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(CImageButton), null);
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

    }
}
