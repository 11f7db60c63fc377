using System.Windows.Forms;
using Weldetec.Properties;

namespace Weldetec.Support
{
    /// <summary>
    /// Borderless splash screen showing the company artwork, centred on the screen. The
    /// application base that shows it also closes it once the main window is up.
    /// </summary>
    public class WeldetecSplashScreen : Form
    {
        public WeldetecSplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackgroundImage = Resources.ALG_046_DA_Software_Splash_Screen;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = BackgroundImage.Size;
        }
    }
}
