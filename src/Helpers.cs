using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>The text between the first start and the end after it, or "" when either is missing.</summary>
        public static string GetBetween(string text, string start, string end)
        {
            int from = text.IndexOf(start);
            if (from < 0) return "";
            from += start.Length;
            int to = text.IndexOf(end, from);
            return to < 0 ? "" : text.Substring(from, to - from);
        }

        /// <summary>The key pair kept under the key's name; "" is the program's own key pair.</summary>
        static RSACryptoServiceProvider Rsa(string key)
        {
            return new RSACryptoServiceProvider(2048, new CspParameters { KeyContainerName = key == "" ? "Obsalin" : key });
        }

        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = Rsa(key))
            {
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
            }
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = Rsa(key))
            {
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
            }
        }
    }

    public static class TreeviewHelper
    {
        /// <summary>Every node of the collection, children included.</summary>
        public static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Descendants(node.Nodes)) yield return child;
            }
        }
    }
}
