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
        static readonly string SessionFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DubaiDubizzleCom.session.json");

        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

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
            Pump(() => task.IsCompleted);
            return task.Result;
        }

        /// <summary>Runs the action on the next modal window that opens.</summary>
        static void OnModal(Action<Form> action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (modal == null) return;
                timer.Stop();
                action(modal);
            };
            timer.Start();
        }

        /// <summary>Opens the tool window as a user does: the main menu's button.</summary>
        static FrmDubaiDubizzleCom OpenTool()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var menu = new FrmMenu();
            menu.Show();
            Field<Button>(menu, "BtnDubaiDubizzleCom").PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<FrmDubaiDubizzleCom>().Last();
        }

        static void Close(FrmDubaiDubizzleCom tool)
        {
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
            var list = Field<TreeView>(tool, "SaveToList").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("1", list.Name);
            Assert.Equal("Dubai Dubizzle leads", list.Text);
            Close(tool);
        }
    }
}
