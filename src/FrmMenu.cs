/*
 * Entry window: its one button opens a new tool window owned by the menu, and UpdateLastAccess
 * lets a tool report an account status back to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    /// <summary>The main window: opens the tools and shows the last access.</summary>
    public class FrmMenu : UIForm
    {
        private UISymbolButton BtnDubaiDubizzleCom;
        private UILabel LblLastAccess;

        public FrmMenu()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            BtnDubaiDubizzleCom = new UISymbolButton { Text = "Dubai Dubizzle", Location = new Point(20, 20), Size = new Size(200, 40) };
            LblLastAccess = new UILabel { Location = new Point(20, 76), Size = new Size(300, 23) };
            BtnDubaiDubizzleCom.Click += BtnDubaiDubizzleCom_Click;
            ClientSize = new Size(340, 120);
            Text = "Main menu";
            Controls.AddRange(new Control[] { BtnDubaiDubizzleCom, LblLastAccess });
        }

        private void BtnDubaiDubizzleCom_Click(object sender, EventArgs e)
        {
            // Each click makes a new window; FrmMenu gives the tool its way back to this menu, and
            // Show(this) makes the menu its owner.
            new FrmDubaiDubizzleCom { FrmMenu = this }.Show(this);
        }

        public void UpdateLastAccess(string account, string status)
        {
            // The text always starts with the account and a colon, which the tests check.
            LblLastAccess.Text = $"{account}: {status} {DateTime.Now:yyyy-MM-dd HH:mm:ss}";
        }
    }
}
