using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RennoTia.UserInterface
{
    /// <summary>
    /// Main window listing the installed products with their installed and available versions
    /// </summary>
    class GUI : Form
    {
        private ControlerInterface controler;
        private ListView productList;
        private Button checkButton;
        private Button updateSelectedButton;
        private Button updateAllButton;
        private Label status;


        /// <summary>
        /// Configures the products behind a loading window, then fills the main window
        /// </summary>
        public GUI()
        {
            Loading loading = new Loading();
            loading.Show();
            loading.Status("Loading Products...");
            controler = new Controler(loading);
            loading.Close();

            InitializeComponent();
            RefreshList();
            NetChanged(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            productList = new ListView();
            productList.Dock = DockStyle.Fill;
            productList.View = View.Details;
            productList.CheckBoxes = true;
            productList.Columns.Add("Product", 200);
            productList.Columns.Add("Installed Version", 200);
            productList.Columns.Add("Available Version", 200);

            checkButton = new Button();
            checkButton.AutoSize = true;
            checkButton.Text = "Check for Updates";
            checkButton.Click += new EventHandler(checkButton_Click);

            updateSelectedButton = new Button();
            updateSelectedButton.AutoSize = true;
            updateSelectedButton.Text = "Update Selected";
            updateSelectedButton.Click += new EventHandler(updateSelectedButton_Click);

            updateAllButton = new Button();
            updateAllButton.AutoSize = true;
            updateAllButton.Text = "Update All";
            updateAllButton.Click += new EventHandler(updateAllButton_Click);

            status = new Label();
            status.AutoSize = true;
            status.Padding = new Padding(0, 8, 0, 0);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            buttons.Controls.AddRange(new Control[] { checkButton, updateSelectedButton, updateAllButton, status });

            Controls.Add(productList);
            Controls.Add(buttons);
            ClientSize = new Size(640, 320);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "TelleNix Updater";
        }

        /// <summary>
        /// Shows one row per product with its installed and available versions
        /// </summary>
        private void RefreshList()
        {
            string[] names = controler.GetProducts();
            string[] installed = controler.GetInstalledVersions();
            string[] available = controler.GetAvailableVersions();

            productList.Items.Clear();
            for (int i = 0; i < names.Length; i++)
            {
                productList.Items.Add(new ListViewItem(new string[] { names[i], installed[i], available[i] }));
            }
        }

        private void checkButton_Click(object sender, EventArgs e)
        {
            controler.UpdateVersionInformation();
            RefreshList();
        }

        private void updateSelectedButton_Click(object sender, EventArgs e)
        {
            controler.UpdateList(productList.Items.Cast<ListViewItem>().Select(item => item.Checked).ToArray());
            RefreshList();
        }

        private void updateAllButton_Click(object sender, EventArgs e)
        {
            controler.UpdateAll();
            RefreshList();
        }

        /// <summary>
        /// Event fired when the network connectivity changes: Check for Updates is enabled only while online
        /// </summary>
        public void NetChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(NetChanged), sender, e);
                return;
            }
            bool online = controler.CheckConnectivity();
            checkButton.Enabled = online;
            status.Text = online ? "" : "Offline: no network connection";
        }
    }
}
