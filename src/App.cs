using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        static readonly Dictionary<string, string> codes = new Dictionary<string, string>();

        /// <summary>The forms whose TranslateForm() applies FormTexts.</summary>
        public static List<Form> TranslateForms { get; } = new List<Form>();

        /// <summary>Where the browser opens: the program's first argument, else the site's home page.</summary>
        public static string StartPage { get; set; } = "https://dubai.dubizzle.com/";

        /// <summary>Stores the selector code under its name for the tool.</summary>
        public static void IsiListKode(int toolId, int type, string name, string value)
        {
            codes[toolId + "/" + name] = value;
        }

        /// <summary>The selector code stored under the name, or "" when there is none.</summary>
        public static string ProsesCode(int toolId, string name)
        {
            return codes.TryGetValue(toolId + "/" + name, out var value) ? value : "";
        }

        public static void Debug(string message, string caller)
        {
            Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss} {caller}: {message}");
        }
    }
}
