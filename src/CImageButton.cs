/*
 * Defines a Button subclass that adds an ImageSource dependency property, registered with no
 * metadata, so XAML styles and templates can bind an image to each button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PhoneMusicKiller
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
