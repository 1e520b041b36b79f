using System;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin.Shared
{
    public class RandomGenerator
    {
        static readonly Random random = new Random();

        /// <summary>A whole number from min to max, both included.</summary>
        public int RandomNumber(int min, int max)
        {
            lock (random) return random.Next(min, max + 1);
        }
    }

    public static class DriverExtensions
    {
        /// <summary>The first element the XPath finds (waiting for it when wait is true), or null, not a throw, when there is none.</summary>
        public static async Task<HtmlElement> FindElementSafe(this WebView2DevToolsContext driver, string xpath, bool wait)
        {
            try
            {
                return wait ? await driver.WaitForXPathAsync(xpath) : (await driver.XPathAsync(xpath)).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
