/*
 * A page that stops music on arrival for other apps or agents: each forward arrival runs
 * StopMusic.Stop, and a Back arrival moves straight back past it.
 */
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using PhoneMusicKiller.Unit;

namespace PhoneMusicKiller.Views
{
    /// <summary>
    /// 用于其他手机应用程序和后台代理调用的页面
    /// </summary>
    public partial class KillMusicHandle : PhoneApplicationPage
    {
        public KillMusicHandle()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Any mode but Back, such as New, counts as a fresh request to stop music.
            if (e.NavigationMode != NavigationMode.Back)
            {
                StopMusic stopMusic = new StopMusic();
                stopMusic.Stop();
                base.OnNavigatedTo(e);
            }
            else
            {
                NavigationService.GoBack();
            }
        }
    }
}
