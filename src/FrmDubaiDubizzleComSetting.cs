/*
 * A settings dialog for Session.Settings: it fills its controls from an AppSettings, shows a live
 * preview of the phone-prefix filter and, on OK, writes the control values back to the session.
 * The constructor builds and translates the controls. The Load event fills them through SetCfg and
 * only then sets SdhInit, so change handlers rebuild the preview only after the controls hold real
 * values. Some handlers write to Session.Settings as soon as a control changes, while the
 * remaining fields are written only by btnOK_Click.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmDubaiDubizzleComSetting : UIEditForm
    {
        /// <summary>
        /// Shared settings owner; handlers and btnOK_Click assign into Session.Settings directly
        /// instead of a copy.
        /// </summary>
        AppSession Session;
        /// <summary>
        /// False until Load has filled the controls; the change handlers check it before rebuilding
        /// the phone-prefix preview.
        /// </summary>
        bool SdhInit;

        private IContainer components = null;
        private UITabControl Tabs;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblIntervalListTo;
        private UITextBox IntervalListMax;
        private UILabel LblIntervalNextPageTo;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblIntervalDetailTo;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        public FrmDubaiDubizzleComSetting(AppSession session)
        {
            // Cleared before InitializeComponent so that change events raised while the controls
            // are built skip the preview.
            SdhInit = false;
            InitializeComponent();
            Session = session;
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            // The form is added to App.TranslateForms, then its texts are set once from the
            // current language.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Written to the session at once, even while SetCfg is filling the combo box.
            Session.Settings.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmDubaiDubizzleComSetting_Load(object sender, EventArgs e)
        {
            // SetCfg runs while SdhInit is still false; the preview is then built once explicitly.
            SetCfg(Session.Settings);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Fills the controls with a fresh AppSettings; most values reach the session only on
            // OK, except those written by the change handlers.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Settings.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // n records how far the method got, so a logged failure shows the stage, for example
            // state=3 for a bad number.
            int n = 0;
            try
            {
                n = 1;
                Session.Settings.PhoneFormat = PhoneFormat.Text;
                Session.Settings.FilterPhoneInitial = FilterPhoneInitial.Text;
                n = 2;
                // Only the exact text "0" is raised to 1; for example, "00" passes through to
                // Convert.ToInt32 as 0.
                if (IntervalListMin.Text == "0") IntervalListMin.Text = "1";
                if (IntervalListMax.Text == "0") IntervalListMax.Text = "1";
                if (IntervalNextPageMin.Text == "0") IntervalNextPageMin.Text = "1";
                if (IntervalNextPageMax.Text == "0") IntervalNextPageMax.Text = "1";
                if (IntervalDetailMin.Text == "0") IntervalDetailMin.Text = "1";
                if (IntervalDetailMax.Text == "0") IntervalDetailMax.Text = "1";
                if (FilterUrls.Text.Right(1) == "\uE773") FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);
                n = 3;

                Session.Settings.Username = Username.Text;
                // Stored encrypted; SetCfg reverses it with DecryptRSA.
                Session.Settings.Password = Password.Text.EncryptRSA("");
                Session.Settings.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // Convert.ToInt32 throws on empty or non-numeric text. The catch then logs it, and
                // DialogResult stays unset so the dialog stays open, but the fields assigned above
                // are already written.
                Session.Settings.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Settings.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Settings.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Settings.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Settings.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Settings.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Settings.FilterUrls = FilterUrls.Text;
                Session.LastUpdate = DateTime.UtcNow;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                App.Debug($"state={n}: {ex.Message}", nameof(btnOK_Click));
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so an empty stored password leaves the box blank instead of keeping
            // the previous text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            // Decrypted only when a password is stored.
            if (string.IsNullOrEmpty(cfg.Password) == false) Password.Text = cfg.Password.DecryptRSA("");
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            // Options supplies the window title, the options tab and its heading.
            var ctl = FormTexts.Current;
            Text = ctl.Options;
            TabOptions.Text = ctl.Options;
            TabFilters.Text = ctl.Filters;

            LblLogin.Text = ctl.Login;
            LblUsername.Text = ctl.Username;
            LblPassword.Text = ctl.Password;
            LblOptions.Text = ctl.Options;
            IsSaveOnlyHasPhone.Text = ctl.IsSaveOnlyHasPhone;
            LblInterval.Text = ctl.Interval;
            LblIntervalList.Text = ctl.GetList;
            LblIntervalNextPage.Text = ctl.NextPage;
            LblIntervalDetail.Text = ctl.GetDetail;
            LblSecond1.Text = ctl.Seconds;
            LblSecond2.Text = ctl.Seconds;
            LblSecond3.Text = ctl.Seconds;

            LblFilterUrls.Text = ctl.FilterBlockedUrls;

            BtnReset.Text = ctl.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            string phoneInitial = "";
            try
            {
                // Hyphens are stripped and the result is saved at once. Setting Text can raise
                // TextChanged and call this method again; that pass finds no hyphen, so the text
                // is left as it is.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("-", "");
                Session.Settings.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    // item is whatever StringHelper.GetBetween returns for the braces in the phone
                    // format.
                    var item = StringHelper.GetBetween(PhoneFormat.Text, "{", "}");
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // Split with StringSplitOptions.None, so "50,,55" also yields an empty
                        // prefix entry.
                        var initials = FilterPhoneInitial.Text.Split(new string[] { "," }, StringSplitOptions.None);
                        var list = new List<string>();
                        foreach (var initial in initials)
                        {
                            // Example: if item is "971" and the text is "50,55", the preview is
                            // "97150XXXXXXXX，97155XXXXXXXX", joined with a full-width comma.
                            list.Add(item + initial + "XXXXXXXX");
                        }
                        phoneInitial = string.Join("，", list);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Debug(ex.Message, nameof(SetFilterPhoneInitial));
            }

            // Always set; the prefix part is empty when either field is blank or an exception
            // occurred.
            FilterPhoneInitialInfo.Text = phoneInitial + "\uE402\uE40C:" + FormTexts.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components before the base form disposes.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
