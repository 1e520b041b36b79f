using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmDubaiDubizzleComSetting
    {
        private void InitializeComponent()
        {
            Tabs = new UITabControl { Location = new Point(0, 0), Size = new Size(480, 360) };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            LblLogin = new UILabel { Location = new Point(12, 12), AutoSize = true };
            LblUsername = new UILabel { Location = new Point(24, 42), AutoSize = true };
            Username = new UITextBox { Location = new Point(150, 39), Size = new Size(220, 23) };
            LblPassword = new UILabel { Location = new Point(24, 72), AutoSize = true };
            Password = new UITextBox { Location = new Point(150, 69), Size = new Size(220, 23), PasswordChar = '*' };
            LblOptions = new UILabel { Location = new Point(12, 106), AutoSize = true };
            IsSaveOnlyHasPhone = new UICheckBox { Location = new Point(24, 130), AutoSize = true };
            LblInterval = new UILabel { Location = new Point(12, 166), AutoSize = true };
            LblIntervalList = new UILabel { Location = new Point(24, 196), AutoSize = true };
            IntervalListMin = new UITextBox { Location = new Point(150, 193), Size = new Size(50, 23) };
            LblIntervalListTo = new UILabel { Text = "-", Location = new Point(206, 196), AutoSize = true };
            IntervalListMax = new UITextBox { Location = new Point(222, 193), Size = new Size(50, 23) };
            LblSecond1 = new UILabel { Location = new Point(280, 196), AutoSize = true };
            LblIntervalNextPage = new UILabel { Location = new Point(24, 226), AutoSize = true };
            IntervalNextPageMin = new UITextBox { Location = new Point(150, 223), Size = new Size(50, 23) };
            LblIntervalNextPageTo = new UILabel { Text = "-", Location = new Point(206, 226), AutoSize = true };
            IntervalNextPageMax = new UITextBox { Location = new Point(222, 223), Size = new Size(50, 23) };
            LblSecond2 = new UILabel { Location = new Point(280, 226), AutoSize = true };
            LblIntervalDetail = new UILabel { Location = new Point(24, 256), AutoSize = true };
            IntervalDetailMin = new UITextBox { Location = new Point(150, 253), Size = new Size(50, 23) };
            LblIntervalDetailTo = new UILabel { Text = "-", Location = new Point(206, 256), AutoSize = true };
            IntervalDetailMax = new UITextBox { Location = new Point(222, 253), Size = new Size(50, 23) };
            LblSecond3 = new UILabel { Location = new Point(280, 256), AutoSize = true };
            BtnReset = new UISymbolButton { Location = new Point(24, 292), Size = new Size(140, 30) };
            LblFilterUrls = new UILabel { Location = new Point(12, 12), AutoSize = true };
            FilterUrls = new UITextBox { Location = new Point(12, 34), Size = new Size(448, 120), Multiline = true, ScrollBars = ScrollBars.Vertical };
            LblPhoneFormat = new UILabel { Text = "Phone format", Location = new Point(12, 172), AutoSize = true };
            PhoneFormat = new UIComboBox { Location = new Point(150, 169), Size = new Size(250, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            PhoneFormat.Items.AddRange(new object[] { "United Arab Emirates {+971}", "Saudi Arabia {+966}", "Oman {+968}", "Qatar {+974}", "Kuwait {+965}", "Bahrain {+973}" });
            LblFilterPhoneInitial = new UILabel { Text = "Phone initials (a,b)", Location = new Point(12, 204), AutoSize = true };
            FilterPhoneInitial = new UITextBox { Location = new Point(150, 201), Size = new Size(250, 23) };
            FilterPhoneInitialInfo = new UILabel { Location = new Point(12, 236), Size = new Size(448, 60) };

            Load += FrmDubaiDubizzleComSetting_Load;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;

            TabOptions.Controls.AddRange(new Control[] { LblLogin, LblUsername, Username, LblPassword, Password, LblOptions, IsSaveOnlyHasPhone, LblInterval, LblIntervalList, IntervalListMin, LblIntervalListTo, IntervalListMax, LblSecond1, LblIntervalNextPage, IntervalNextPageMin, LblIntervalNextPageTo, IntervalNextPageMax, LblSecond2, LblIntervalDetail, IntervalDetailMin, LblIntervalDetailTo, IntervalDetailMax, LblSecond3, BtnReset });
            TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo });
            Tabs.TabPages.AddRange(new[] { TabOptions, TabFilters });
            ClientSize = new Size(480, 400);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(Tabs);
        }
    }
}
