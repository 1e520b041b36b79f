using System.Threading.Tasks;
using PuppeteerSharp;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>The tool's browser: Debian's Chromium, driven through PuppeteerSharp (WebView2 needs Windows' Edge runtime).</summary>
    public class Browser
    {
        readonly FrmWithCallBack form;
        IBrowser browser;
        IPage page;

        public Browser(FrmWithCallBack form)
        {
            this.form = form;
        }

        /// <summary>Opens the browser once at url ("" is the start page), sets the form's Driver and calls the form back.</summary>
        public async Task InitDriver(string url)
        {
            if (browser == null)
            {
                browser = await Puppeteer.LaunchAsync(new LaunchOptions
                {
                    Headless = false,
                    ExecutablePath = "/usr/bin/chromium",
                    DefaultViewport = null,
                    Args = new[] { "--no-sandbox", "--no-first-run", "--disable-background-networking", "--disable-component-update", "--disable-sync" },
                });
                page = (await browser.PagesAsync())[0];
                if (url == "") url = App.StartPage;
            }
            if (url != "") await page.GoToAsync(url);
            form.Driver = new WebView2DevToolsContext(page);
            await form.CallBack();
        }

        public void Close()
        {
            browser?.CloseAsync().Wait(10000);
        }
    }
}
