/*
 * Runs the main page: a button, or arrival through a pinned tile whose link carries
 * type=MusicKiller, calls StopMusic.Stop and writes the result into the status text. The app bar
 * pins that tile after deleting any older one with the same name, opens the store review page, and
 * starts a feedback mail through SendEmail.
 */
using System;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using PhoneMusicKiller.Unit;

namespace PhoneMusicKiller.Views
{
    /// <summary>
    /// 项目主界面
    /// </summary>
    public partial class MainView : PhoneApplicationPage
    {
        private string strTileName = "MusicKiller";

        private IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

        public MainView()
        {
            InitializeComponent();
        }

        private void cbtnKillMusic_Click_1(object sender, RoutedEventArgs e)
        {
            KillMusic();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            tblStatus.Text = "欢迎使用音乐终结者，您可以通过点击上方按钮关闭音乐播放状态栏。";

            // On Back the welcome text set above stays and no query is read.
            if (e.NavigationMode != NavigationMode.Back)
            {
                try
                {
                    // If the link has no type parameter the indexer throws, and the empty catch
                    // leaves the page showing the welcome text.
                    string CallerType = NavigationContext.QueryString["type"];
                    if (CallerType != null
                        && CallerType.Trim().Equals(strTileName.Trim()))
                    {
                        KillMusic();
                    }
                    base.OnNavigatedTo(e);
                }
                catch (Exception)
                {

                }
            }
        }

        private bool KillMusic()
        {
            try
            {
                var stopMusic = new StopMusic();
                stopMusic.Stop();
                tblStatus.Text = "成功关闭音乐播放状态栏！";
                return true;
            }
            catch (Exception ex)
            {
                // The exception message, for example one from MediaPlayer, is shown inside
                // brackets; the caller still only sees false.
                tblStatus.Text = "关闭音乐过程中遇到了异常，[" + ex.Message + "]！";
                return false;
            }
        }

        private void AddTile()
        {
            var tileData = new StandardTileData
            {
                Title = "音乐终结者",
                BackgroundImage = new Uri("/Assets/Images/MusicKiler.png", UriKind.RelativeOrAbsolute),
            };
            // 删除旧图块
            DelOldTile(strTileName);
            // 创建图块
            ShellTile.Create(new Uri(@"/Views/MainView.xaml?type=" + strTileName, UriKind.RelativeOrAbsolute), tileData);
        }

        private void DelOldTile(string strTileName)
        {
            ShellTile activeShellTile =
              ShellTile.ActiveTiles.FirstOrDefault(m => m.NavigationUri.ToString().Contains(strTileName));

            if (activeShellTile != null)
            {
                activeShellTile.Delete();
            }
        }

        private void AppBarPinDesk_Click_1(object sender, EventArgs e)
        {
            AddTile();
        }

        private void AppBarRate_Click_1(object sender, EventArgs e)
        {
            var marketplaceTask = new MarketplaceReviewTask();
            marketplaceTask.Show();
        }
      
        private void AppBarReport_Click_1(object sender, EventArgs e)
        {
            SendEmail email = new SendEmail();
            // A false result means the fixed address failed CheckEmail's format test, since the
            // composer is otherwise shown.
            if (!email.SendEmailFrom("feedback@mail.example", "音乐终结者-意见反馈", ""))
            {
                MessageBox.Show("发送邮件失败...");
            }
        }

        
    }
}
