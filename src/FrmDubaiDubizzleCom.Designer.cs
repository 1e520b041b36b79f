using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmDubaiDubizzleCom
    {
        private UILabel LblSaveToList;
        private UIComboTreeView SaveToList;
        private UISymbolButton BtnAddList;
        private UISymbolButton BtnRefreshList;
        private UILabel LblCategory;
        private UITextBox Category;
        private UILabel LblLimitResults;
        private UITextBox LimitResults;
        private UICheckBox IsDebug;
        private UICheckBox IsLoadImages;
        private UISymbolButton BtnProses;
        private UISymbolButton BtnOtherOptions;
        private UISymbolButton BtnActions;
        private UISymbolButton BtnExportToExcel;
        private ProgressBar Progres;
        private Timer timerStart;
        private Timer timerSaveSetting;
        private Timer timerSaveToDb;

        private void InitializeComponent()
        {
            LblSaveToList = new UILabel { Text = "Save to list", Location = new Point(12, 15), AutoSize = true };
            SaveToList = new UIComboTreeView { Location = new Point(110, 12), Size = new Size(250, 80) };
            BtnAddList = new UISymbolButton { Text = "Add list", Location = new Point(370, 12), Size = new Size(100, 28) };
            BtnRefreshList = new UISymbolButton { Text = "Refresh", Location = new Point(370, 46), Size = new Size(100, 28) };
            LblCategory = new UILabel { Text = "Category", Location = new Point(12, 105), AutoSize = true };
            Category = new UITextBox { Location = new Point(110, 102), Size = new Size(250, 23) };
            LblLimitResults = new UILabel { Text = "Limit results", Location = new Point(12, 137), AutoSize = true };
            LimitResults = new UITextBox { Location = new Point(110, 134), Size = new Size(80, 23) };
            IsDebug = new UICheckBox { Text = "Debug", Location = new Point(110, 166), AutoSize = true };
            IsLoadImages = new UICheckBox { Text = "Load images", Location = new Point(200, 166), AutoSize = true };
            BtnProses = new UISymbolButton { Text = "Start", Location = new Point(500, 12), Size = new Size(120, 36) };
            BtnOtherOptions = new UISymbolButton { Text = "Options", Location = new Point(500, 56), Size = new Size(120, 28) };
            BtnActions = new UISymbolButton { Text = "Actions", Location = new Point(500, 92), Size = new Size(120, 28) };
            BtnExportToExcel = new UISymbolButton { Text = "Export to Excel", Location = new Point(500, 128), Size = new Size(120, 28), Visible = false };
            Progres = new ProgressBar { Location = new Point(12, 196), Size = new Size(860, 10), Visible = false };
            Result.Location = new Point(12, 214);
            Result.Size = new Size(520, 340);
            Log.Location = new Point(540, 214);
            Log.Size = new Size(332, 340);
            timerStart = new Timer { Interval = 100 };
            timerSaveSetting = new Timer { Interval = 60000 };
            timerSaveToDb = new Timer { Interval = 60000 };

            timerStart.Tick += timerStart_Tick;
            BtnProses.Click += BtnProses_Click;
            BtnOtherOptions.Click += BtnOtherOptions_Click;

            ClientSize = new Size(884, 566);
            Text = "Dubai Dubizzle";
            Controls.AddRange(new Control[] { LblSaveToList, SaveToList, BtnAddList, BtnRefreshList, LblCategory, Category, LblLimitResults, LimitResults, IsDebug, IsLoadImages, BtnProses, BtnOtherOptions, BtnActions, BtnExportToExcel, Progres, Result, Log });
        }
    }
}
