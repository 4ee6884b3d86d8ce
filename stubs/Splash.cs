// Stand-in for the maker's framework: the splash window shown while the
// program starts. It shows the logo and the program's name until it is closed.

using System.Drawing;
using System.Windows.Forms;

namespace DVDVideoSoft.Utils
{
    public class Splash : Form
    {
        private const int NameStripHeight = 24;

        private Splash(string appName, Bitmap logo)
        {
            FormBorderStyle = FormBorderStyle.None;
            TopMost = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;
            Text = appName ?? string.Empty;

            var nameLabel = new Label
            {
                Text = appName ?? string.Empty,
                TextAlign = ContentAlignment.MiddleCenter,
                AutoSize = false
            };

            if (logo == null)
            {
                ClientSize = new Size(320, 120);
                nameLabel.Bounds = new Rectangle(0, 0, 320, 120);
            }
            else
            {
                ClientSize = new Size(logo.Width, logo.Height + NameStripHeight);
                var picture = new PictureBox
                {
                    Image = logo,
                    SizeMode = PictureBoxSizeMode.Normal,
                    Bounds = new Rectangle(0, 0, logo.Width, logo.Height)
                };
                Controls.Add(picture);
                nameLabel.Bounds = new Rectangle(0, logo.Height, logo.Width, NameStripHeight);
            }

            Controls.Add(nameLabel);
        }

        /// <summary>Shows a splash window and returns it; <c>Close()</c> closes and disposes it.</summary>
        public static Splash ShowSplash(string appName, Bitmap logo)
        {
            var splash = new Splash(appName, logo);
            splash.Show();
            splash.Refresh();
            return splash;
        }
    }
}
