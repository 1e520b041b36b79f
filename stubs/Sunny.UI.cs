// Stand-in for the Sunny.UI control library: the members this project calls, on plain Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        /// <summary>
        /// showMask is ignored in this stub; in Sunny.UI it dims the owner form behind the dialog.
        /// </summary>
        public void ShowWarningDialog(string message, bool showMask)
        {
            using (var dialog = new Form { Text = "Warning", ClientSize = new Size(360, 110), StartPosition = FormStartPosition.CenterParent })
            {
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                dialog.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                dialog.ShowDialog(this);
            }
        }
    }

    public class UIEditForm : UIForm
    {
        protected Button btnOK = new Button { Text = "OK" };
        protected Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public UIEditForm()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    /// <summary>A tree with check boxes whose Text is the ticked nodes' texts ("" when none is ticked).</summary>
    public class UIComboTreeView : TreeView
    {
        public UIComboTreeView()
        {
            CheckBoxes = true;
        }

        public override string Text
        {
            get { return string.Join("; ", All(Nodes).Where(n => n.Checked).Select(n => n.Text)); }
            set { }
        }

        static IEnumerable<TreeNode> All(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
    }

    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public static class UIStringExtensions
    {
        public static string Left(this string value, int length) => value.Substring(0, Math.Min(length, value.Length));

        public static string Right(this string value, int length) => value.Substring(Math.Max(0, value.Length - length));
    }
}
