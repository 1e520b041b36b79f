/*
 * UI tests that drive the real forms on the test thread. They open the tool through the menu
 * button and reach private controls by reflection. While async work or modal dialogs run, they
 * pump the Windows Forms message loop. Tests that need default settings delete the session file
 * beside the binaries first, and one test launches Chromium on a local HTML page.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class ToolTests
    {
        /// <summary>
        /// The name assumes the tool's ToolCode is DubaiDubizzleCom, since FrmWithCallBack names
        /// the file ToolCode plus ".session.json".
        /// </summary>
        static readonly string SessionFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DubaiDubizzleCom.session.json");

        /// <summary>
        /// Designer controls are private fields; a wrong name makes GetField return null, so
        /// GetValue throws NullReferenceException.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Keeps this thread processing messages every 20 ms until done is true or the time runs
        /// out, then fails if still not done; continuations posted to the forms context run only
        /// during these DoEvents calls.
        /// </summary>
        static void Pump(Func<bool> done, int seconds = 20)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        static T Await<T>(Task<T> task)
        {
            // Reading Result at once could deadlock, because the task's continuation needs this
            // thread's message loop; pumping until it completes avoids that.
            Pump(() => task.IsCompleted);
            return task.Result;
        }

        /// <summary>Runs the action on the next modal window that opens.</summary>
        static void OnModal(Action<Form> action)
        {
            // A Forms timer ticks on this thread even while ShowDialog runs its own message loop,
            // which is how the action reaches a dialog that blocks the caller.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (modal == null) return;
                // Stopping before the action makes it run once, on the first modal window found.
                timer.Stop();
                action(modal);
            };
            timer.Start();
        }

        /// <summary>Opens the tool window as a user does: the main menu's button.</summary>
        static FrmDubaiDubizzleCom OpenTool()
        {
            // Makes awaits inside the forms resume on this thread, where Pump processes them.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var menu = new FrmMenu();
            menu.Show();
            // Show is not modal, so one DoEvents is enough for the new window to open.
            Field<Button>(menu, "BtnDubaiDubizzleCom").PerformClick();
            Application.DoEvents();
            // Last picks the window just opened if earlier ones are still open.
            return Application.OpenForms.OfType<FrmDubaiDubizzleCom>().Last();
        }

        static void Close(FrmDubaiDubizzleCom tool)
        {
            // Read first, since the tool holds the only reference; closing the tool also closes
            // its browser through FormClosed.
            var menu = tool.FrmMenu;
            tool.Close();
            menu.Close();
        }

        [Fact]
        public void MenuButtonOpensTheToolWithTheShippedLeadList()
        {
            var tool = OpenTool();
            Assert.True(tool.Visible);
            Assert.IsType<FrmMenu>(tool.FrmMenu);
            // Single fails unless the list tree has exactly one root node.
            var list = Field<TreeView>(tool, "SaveToList").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("1", list.Name);
            Assert.Equal("Dubai Dubizzle leads", list.Text);
            Close(tool);
        }

        [Fact]
        public void StartRefusesWithoutAListOrWithABadLimit()
        {
            var tool = OpenTool();
            var start = Field<Button>(tool, "BtnProses");
            // With nothing ticked the stub tree's Text is empty, the case the warning covers.
            Field<TreeView>(tool, "SaveToList").Nodes[0].Checked = false;
            string warning = null;
            // Registered before the click so it is already polling when the warning dialog opens.
            OnModal(dialog =>
            {
                warning = dialog.Controls.OfType<Label>().Single().Text;
                dialog.Close();
            });
            start.PerformClick();
            Pump(() => warning != null);
            // Waits until the dialog is gone so the checks see the form after the warning returns.
            Pump(() => Application.OpenForms.Cast<Form>().All(f => !f.Modal));
            Assert.Equal(FormTexts.Current.SelectListBeforeStart, warning);
            Assert.True(start.Enabled && Field<Control>(tool, "Category").Enabled && Field<Control>(tool, "SaveToList").Enabled);
            Assert.False(tool.Session.IsProcessing);

            Field<TreeView>(tool, "SaveToList").Nodes[0].Checked = true;
            // A non-numeric limit: the run is expected to log an error from timerStart_Tick, leave
            // the controls unlocked and never set a Driver.
            Field<Control>(tool, "LimitResults").Text = "ten";
            start.PerformClick();
            var log = Field<ListGrid<Log>>(tool, "Log").Datas;
            Pump(() => log.Any(l => l.Message.StartsWith("Error timerStart_Tick # 3")));
            Assert.True(start.Enabled);
            Assert.False(tool.Session.IsProcessing);
            Assert.Null(tool.Driver);
            Close(tool);
        }

        [Fact]
        public void StartCollectsOnTheStartPageThenUnlocksAndSavesTheSession()
        {
            // Writes a one-link page to the temp folder and makes its file URI the start page, so
            // the run needs no network.
            var page = Path.Combine(Path.GetTempPath(), "obsalin-listing.html");
            File.WriteAllText(page, "<html><body><div><h2><a href='flat.html'>Flat</a></h2></div></body></html>");
            App.StartPage = new Uri(page).AbsoluteUri;
            // Without the file, LoadSession starts from a new session.
            File.Delete(SessionFile);
            var tool = OpenTool();
            var start = Field<Button>(tool, "BtnProses");
            var category = Field<Control>(tool, "Category");
            Field<TreeView>(tool, "SaveToList").Nodes[0].Checked = true;
            category.Text = "property-for-rent";
            Field<Control>(tool, "LimitResults").Text = "5";

            start.PerformClick();
            // Waiting on IsProcessing catches the locked state before the run ends.
            Pump(() => tool.Session.IsProcessing);
            Assert.Equal(FormTexts.Current.Stop, start.Text);
            Assert.False(category.Enabled);
            Assert.Equal("property-for-rent", tool.Session.Category);
            Assert.Equal(5, tool.Session.TargetLimit);
            // The ticked node's Name and Text become the session's list ids and list names.
            Assert.Equal(new[] { "1" }, tool.Session.ListIds);
            Assert.Equal(new[] { "Dubai Dubizzle leads" }, tool.Session.ListIdsStr);
            Assert.Contains(Field<ListGrid<Log>>(tool, "Log").Datas, l => l.Message == FormTexts.Current.Starting);
            Assert.StartsWith(tool.Account + ":", Field<Label>(tool.FrmMenu, "LblLastAccess").Text);

            // Allows 90 seconds for Chromium to launch and the run to finish; Browser.InitDriver
            // sets Driver.
            Pump(() => tool.Driver != null && !tool.Session.IsProcessing, 90);
            var html = Await(tool.Driver.XPathAsync("/html"))[0];
            // Confirms the browser's page is App.StartPage.
            Assert.Equal(App.StartPage, Await(html.EvaluateFunctionAsync<string>("e => e.ownerDocument.URL")));
            Assert.Equal(FormTexts.Current.Start, start.Text);
            Assert.True(start.Enabled && category.Enabled);
            // Reads the file written after the run to check the saved state is idle.
            var saved = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile));
            Assert.False(saved.IsProcessing);
            Assert.Equal(new[] { "Dubai Dubizzle leads" }, saved.ListIdsStr);
            Close(tool);
            // FormClosed closed the browser, so a query through the old Driver must throw.
            Assert.ThrowsAny<Exception>(() => Await(tool.Driver.XPathAsync("/html")));
        }

        [Fact]
        public void OptionsShowKeepAndResetTheSettings()
        {
            File.Delete(SessionFile);
            var tool = OpenTool();
            // Set before opening the dialog to check that it shows the current settings.
            tool.Session.Settings.Username = "alice";
            string shownUsername = null;
            OnModal(dialog =>
            {
                shownUsername = Field<Control>(dialog, "Username").Text;
                Field<Control>(dialog, "Username").Text = "bob";
                Field<Control>(dialog, "Password").Text = "s3cret";
                // The assertion below expects this 0 to be stored as 1.
                Field<Control>(dialog, "IntervalListMin").Text = "0";
                Field<Button>(dialog, "btnOK").PerformClick();
            });
            Field<Button>(tool, "BtnOtherOptions").PerformClick();
            Assert.Equal("alice", shownUsername);
            Assert.Equal(1, tool.Session.Settings.IntervalListMin);
            // Only proves the typed password is not kept as plain text.
            Assert.NotEqual("s3cret", tool.Session.Settings.Password);
            Close(tool);

            // The second window must read back what the first saved.
            tool = OpenTool();
            Assert.Equal("bob", tool.Session.Settings.Username);
            string shownPassword = null, resetUsername = null, resetFormat = null, preview = null;
            OnModal(dialog =>
            {
                shownPassword = Field<Control>(dialog, "Password").Text;
                // Reset puts the AppSettings defaults into the dialog, which the asserts compare
                // with a new AppSettings.
                Field<Button>(dialog, "BtnReset").PerformClick();
                resetUsername = Field<Control>(dialog, "Username").Text;
                resetFormat = Field<ComboBox>(dialog, "PhoneFormat").Text;
                // The preview must start with the two masked numbers asserted below, joined by a
                // full-width comma.
                Field<Control>(dialog, "FilterPhoneInitial").Text = "50,5-5";
                preview = Field<Label>(dialog, "FilterPhoneInitialInfo").Text;
                // Cancel leaves the saved settings unchanged.
                Field<Button>(dialog, "btnCancel").PerformClick();
            });
            Field<Button>(tool, "BtnOtherOptions").PerformClick();
            Assert.Equal("s3cret", shownPassword);
            Assert.Equal(new AppSettings().Username, resetUsername);
            Assert.Equal(new AppSettings().PhoneFormat, resetFormat);
            Assert.StartsWith("+97150XXXXXXXX，+97155XXXXXXXX", preview);
            Close(tool);
        }
    }
}
