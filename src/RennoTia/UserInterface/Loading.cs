using System.Drawing;
using System.Windows.Forms;

namespace RennoTia.UserInterface
{
    /// <summary>
    /// Window shown while the products are configured
    /// </summary>
    class Loading : Form
    {
        private Label status;


        /// <summary>
        /// Creates the loading window
        /// </summary>
        public Loading()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            status = new Label();
            status.Dock = DockStyle.Fill;
            status.TextAlign = ContentAlignment.MiddleCenter;

            Controls.Add(status);
            ClientSize = new Size(420, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "TelleNix Updater";
        }

        /// <summary>
        /// Shows the status text at once
        /// </summary>
        /// <param name="text">Status text</param>
        public void Status(string text)
        {
            status.Text = text;
            Refresh();
            Application.DoEvents();
        }
    }
}
