// Stand-in for the maker's framework: switching the user-interface language.
// It re-reads the texts of the registered forms from their own resources.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DVDVideoSoft.AppFx
{
    public class LocalizationManager
    {
        private readonly List<Form> forms = new List<Form>();

        public LocalizationManager()
        {
            CurrentCulture = Thread.CurrentThread.CurrentUICulture.Name;
        }

        public event EventHandler CultureChanged;

        public string CurrentCulture { get; private set; }

        public void Add(Form form)
        {
            if (form != null && !forms.Contains(form))
                forms.Add(form);
        }

        public void Remove(Form form)
        {
            forms.Remove(form);
        }

        /// <summary>
        /// Switches the UI culture and re-reads the "Name.Text" resources of every
        /// registered form's controls and menu items. Sizes and positions are left as they are.
        /// An unknown name throws <see cref="CultureNotFoundException"/> before anything changes.
        /// </summary>
        public void ChangeCulture(string cultureName)
        {
            if (cultureName == null)
                throw new ArgumentNullException(nameof(cultureName));

            CultureInfo culture = CultureInfo.GetCultureInfo(cultureName);

            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            CurrentCulture = culture.Name;

            foreach (Form form in forms.ToArray())
            {
                if (!form.IsDisposed)
                    ApplyTexts(form);
            }

            CultureChanged?.Invoke(this, EventArgs.Empty);
        }

        private static void ApplyTexts(Form form)
        {
            var resources = new ComponentResourceManager(form.GetType());
            var seenStrips = new HashSet<ToolStrip>();

            ApplyToChildren(form, resources, seenStrips);
            if (form.ContextMenuStrip != null)
                ApplyToStrip(form.ContextMenuStrip, resources, seenStrips);

            // Context menus that no control holds are components kept in fields of the form.
            for (Type type = form.GetType(); type != null && type != typeof(Form); type = type.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (FieldInfo field in type.GetFields(flags))
                {
                    if (typeof(ToolStrip).IsAssignableFrom(field.FieldType) && field.GetValue(form) is ToolStrip strip)
                        ApplyToStrip(strip, resources, seenStrips);
                }
            }
        }

        private static void ApplyToChildren(Control parent, ComponentResourceManager resources, HashSet<ToolStrip> seenStrips)
        {
            foreach (Control control in parent.Controls)
            {
                SetText(control.Name, resources, text => control.Text = text);

                if (control is ToolStrip strip)
                    ApplyToStrip(strip, resources, seenStrips);
                if (control.ContextMenuStrip != null)
                    ApplyToStrip(control.ContextMenuStrip, resources, seenStrips);

                ApplyToChildren(control, resources, seenStrips);
            }
        }

        private static void ApplyToStrip(ToolStrip strip, ComponentResourceManager resources, HashSet<ToolStrip> seenStrips)
        {
            if (seenStrips.Add(strip))
                ApplyToItems(strip.Items, resources);
        }

        private static void ApplyToItems(ToolStripItemCollection items, ComponentResourceManager resources)
        {
            foreach (ToolStripItem item in items)
            {
                SetText(item.Name, resources, text => item.Text = text);
                if (item is ToolStripDropDownItem dropDownItem && dropDownItem.HasDropDownItems)
                    ApplyToItems(dropDownItem.DropDownItems, resources);
            }
        }

        private static void SetText(string name, ComponentResourceManager resources, Action<string> setText)
        {
            if (string.IsNullOrEmpty(name))
                return;

            string text;
            try
            {
                text = resources.GetString(name + ".Text");
            }
            catch (Exception e) when (e is System.Resources.MissingManifestResourceException || e is InvalidOperationException)
            {
                return; // the form has no resources of its own, or the entry is not a string
            }

            if (text != null)
                setText(text);
        }
    }
}
