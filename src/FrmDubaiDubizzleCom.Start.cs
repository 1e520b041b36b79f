/*
 * Starts a run from a timer tick: it checks that a list is chosen, copies the form inputs into
 * Session, clears the log, results and targets, resets counters and page positions, locks the
 * inputs and turns the process button into a stop button. It then starts the save timers, saves
 * the session and awaits browser driver setup. Any exception is logged with the step reached, and
 * the process button is enabled again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
namespace Obsalin
{
	public partial class FrmDubaiDubizzleCom : FrmWithCallBack
	{
		private async void timerStart_Tick(object sender, EventArgs e)
		{
			// Turned off first so the tick fires once per enable and cannot re-enter while the
			// await below is pending.
			timerStart.Enabled = false;
			int step = 0;
			try
			{
				step = 1;
				if (string.IsNullOrEmpty(SaveToList.Text))
				{
					// Without a selected list the run does not start, and the timer stays off.
					ShowWarningDialog(FormTexts.Current.SelectListBeforeStart, false);
				}
				else
				{
					step = 2;
					BtnProses.Enabled = false;
					step = 3;
					Session.Category = Category.Text;
					// Non-numeric limit text makes Convert.ToInt32 throw, which is logged as step
					// 3.
					Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
					Session.IsDebug = IsDebug.Checked;
					Session.IsLoadImage = IsLoadImages.Checked;
					step = 4;
					Session.LastProcess = Module1.SERT("ⶖⶱⶤ\u2DB7ⶱⶖⶦ\u2DB7ⶤⶵⶠ", 1592667589);
					Log.ClearData();
					AddLog(FormTexts.Current.Starting, Module1.SERT("넷널넘넑", 19313022), force: true);
					((dynamic)FrmMenu).UpdateLastAccess(Account, Module1.SERT("ᒣ", 2051282067));
					Result.ClearData();
					Session.Targets.Clear();
					if (LimitResults.Text == Module1.SERT("깒", 638299746))
					{
						LimitResults.Text = Module1.SERT("儑儐", 1396003104);
					}
					Session.SearchKeyword = "";
					Session.Category = Category.Text;
					// Parsed again here because LimitResults may have just been replaced.
					Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
					Session.ListIds = TreeviewHelper.Descendants(SaveToList.Nodes).Where((TreeNode n) => n.Checked).Select((TreeNode n) => n.Name).ToList();
					Session.ListIdsStr = TreeviewHelper.Descendants(SaveToList.Nodes).Where((TreeNode n) => n.Checked).Select((TreeNode n) => n.Text).ToList();
					Session.IsDebug = IsDebug.Checked;
					Category.Enabled = false;
					LimitResults.Enabled = false;
					SaveToList.Enabled = false;
					BtnAddList.Enabled = false;
					BtnRefreshList.Enabled = false;
					BtnOtherOptions.Enabled = false;
					BtnActions.Enabled = false;
					Progres.Visible = false;
					BtnExportToExcel.Visible = Result.Datas.Count > 0;
					Session.Page = 1;
					Session.ScrollKe = 1;
					Session.IsProcessing = true;
					Session.IsStopScroll = false;
					BtnProses.Text = FormTexts.Current.Stop;
					Session.JmlInsert = 0;
					Session.JmlUpdate = 0;
					Session.JmlIgnored = 0;
					step = 5;
					timerSaveSetting.Enabled = true;
					timerSaveToDb.Enabled = true;
					Session.LastUpdate = DateTime.UtcNow;
					SaveSession(false);
					step = 6;
					// Awaited inside the try, so a failure in driver setup reaches the catch
					// below.
					await Browser.InitDriver("");
				}
			}
			catch (Exception ex)
			{
				AddLog(string.Format("Error timerStart_Tick # {0}: msg: {1}", step, ex.Message), Module1.SERT("梙梮梮梳梮", 835479772), force: true);
				BtnProses.Enabled = true;
			}
		}
	}
}
