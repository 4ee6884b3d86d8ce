// Stand-in for the maker's framework: the base class of the program's dialogs.
// It remembers where each dialog was last shown.

using System;
using System.Drawing;
using System.Windows.Forms;
using DVDVideoSoft.PropertyManagement;

namespace DVDVideoSoft.DialogForms
{
    public class DvsDialog : Form
    {
        /// <summary>The provider given to <see cref="ShowModal"/>, while the dialog is shown.</summary>
        protected PropertiesProvider Properties { get; private set; }

        /// <summary>
        /// Shows the dialog modally at its saved place (keys "TypeName.Left" and
        /// "TypeName.Top") if that lies on a screen, else centred on its parent,
        /// and saves its place when it closes.
        /// </summary>
        public DialogResult ShowModal(PropertiesProvider properties)
        {
            if (properties == null)
                throw new ArgumentNullException(nameof(properties));

            string leftKey = GetType().Name + ".Left";
            string topKey = GetType().Name + ".Top";

            Properties = properties;
            try
            {
                int left = properties.GetValue(leftKey, int.MinValue);
                int top = properties.GetValue(topKey, int.MinValue);
                var saved = new Point(left, top);
                if (left != int.MinValue && top != int.MinValue && IsOnScreen(saved))
                {
                    StartPosition = FormStartPosition.Manual;
                    Location = saved;
                }
                else
                {
                    StartPosition = FormStartPosition.CenterParent;
                }

                DialogResult result = ShowDialog(Owner);

                properties.SetValue(leftKey, Left);
                properties.SetValue(topKey, Top);
                return result;
            }
            finally
            {
                Properties = null;
            }
        }

        private static bool IsOnScreen(Point point)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.Contains(point))
                    return true;
            }
            return false;
        }
    }
}
