using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>A tool window that drives the browser and is called back once the driver is ready.</summary>
    public class FrmWithCallBack : UIForm
    {
        protected ListGrid<Log> Log = new ListGrid<Log>();
        protected ListGrid<Lead> Result = new ListGrid<Lead>();

        public AppSession Session { get; set; }
        /// <summary>The local user: sign-in is not part of this program.</summary>
        public string Account { get; } = Environment.UserName;
        /// <summary>The menu that opened the tool.</summary>
        public Form FrmMenu { get; set; }
        public int ToolId { get; protected set; }
        public string ToolCode { get; protected set; }
        public bool IsDevelopment => Debugger.IsAttached;
        public Browser Browser { get; }
        public WebView2DevToolsContext Driver { get; set; }

        public FrmWithCallBack()
        {
            Browser = new Browser(this);
            FormClosed += (sender, e) => Browser.Close();
        }

        string SessionFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ToolCode + ".session.json");

        /// <summary>The session saved by the last run, or a new one.</summary>
        protected AppSession LoadSession(string name)
        {
            var session = File.Exists(SessionFile) ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile)) : new AppSession(ToolCode, name, null);
            session.Settings = session.Settings ?? new AppSettings();
            return session;
        }

        public void SaveSession(bool showLog)
        {
            Session.SetData(Result.Datas, Log.Datas);
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
            if (showLog) AddLog("Session saved to " + SessionFile, "info", false);
        }

        /// <summary>Shows the message in the log grid when forced or when the session is in debug mode.</summary>
        public void AddLog(string message, string type, bool force)
        {
            if (force || Session.IsDebug) Log.AddData(new Log(DateTime.Now, type, message));
        }

        /// <summary>Called by Browser once Driver is ready.</summary>
        public virtual Task CallBack()
        {
            return Task.CompletedTask;
        }
    }
}
