using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Free3DVideoMaker.VDInterop;

namespace Free3DVideoMaker
{
	/// <summary>
	/// The program's options: display switches, the output compressor and the interface language.
	/// </summary>
	public class OptionsForm : DVDVideoSoft.DialogForms.DvsDialog
	{
		/// <summary>
		/// The offered languages, in list order. Each is shown by its native name.
		/// </summary>
		private static readonly string[] CultureNames = { "en-US", "de-DE", "fr-FR", "es-ES", "ru-RU" };

		private CheckBox keepAspectRatioCheckBox;
		private CheckBox alignCenterCheckBox;
		private CheckBox showBordersCheckBox;
		private CheckBox usePreviousPositionCheckBox;
		private CheckBox openLastFilesCheckBox;
		private Label compressorLabel;
		private ComboBox compressorComboBox;
		private Label languageLabel;
		private ComboBox languageComboBox;
		private Button checkUpdatesButton;
		private Button okButton;
		private Button cancelButton;

		private List<VDInteropDefs.MediaCompressorOptions> compressors = new List<VDInteropDefs.MediaCompressorOptions>();
		private VDInteropDefs.MediaCompressorOptions selectedCompressor;
		/// <summary>
		/// The last culture reported or set, so committing the same language again raises nothing.
		/// </summary>
		private string committedCulture;

		/// <summary>Raised when the user picks another language.</summary>
		public event EventHandler CultureChanged;

		/// <summary>Raised when the user clicks the update check button.</summary>
		public event EventHandler<EventArgs> CheckUpdatesClicked;

		public OptionsForm(Form owner)
		{
			this.Owner = owner;
			InitializeControls();
			// Selects the running UI culture when it is listed. Otherwise nothing is selected and
			// SelectedCulture stays null.
			this.SelectedCulture = CultureInfo.CurrentUICulture.Name;
		}

		public bool KeepFrameAspectRatio
		{
			get { return this.keepAspectRatioCheckBox.Checked; }
			set { this.keepAspectRatioCheckBox.Checked = value; }
		}

		public bool AlignCenterImages
		{
			get { return this.alignCenterCheckBox.Checked; }
			set { this.alignCenterCheckBox.Checked = value; }
		}

		public bool ShowImageFrameBorders
		{
			get { return this.showBordersCheckBox.Checked; }
			set { this.showBordersCheckBox.Checked = value; }
		}

		public bool UsePreviousMainWindowPosition
		{
			get { return this.usePreviousPositionCheckBox.Checked; }
			set { this.usePreviousPositionCheckBox.Checked = value; }
		}

		public bool OpenLastInputFilesAtStarting
		{
			get { return this.openLastFilesCheckBox.Checked; }
			set { this.openLastFilesCheckBox.Checked = value; }
		}

		/// <summary>
		/// The compressors offered; setting it refills the list and keeps the selected compressor
		/// if it is still there.
		/// </summary>
		public List<VDInteropDefs.MediaCompressorOptions> CompressorsList
		{
			get { return this.compressors; }
			set
			{
				// A null list is kept as an empty one.
				this.compressors = value ?? new List<VDInteropDefs.MediaCompressorOptions>();
				this.compressorComboBox.BeginUpdate();
				this.compressorComboBox.Items.Clear();
				foreach (VDInteropDefs.MediaCompressorOptions compressor in this.compressors)
				{
					string text = string.IsNullOrEmpty(compressor.desc)
						? compressor.name
						: compressor.name + " - " + compressor.desc;
					this.compressorComboBox.Items.Add(new ListItem(compressor, text));
				}
				this.compressorComboBox.EndUpdate();
				// Reselects by the last set compressor's name. With no match the list is left
				// without a selection.
				SelectCompressor(this.selectedCompressor.name);
			}
		}

		/// <summary>
		/// The chosen compressor, or the one last set when nothing in the list is selected.
		/// Setting it selects the listed compressor of the same name (case-insensitive), or none.
		/// </summary>
		public VDInteropDefs.MediaCompressorOptions SelectedCompressor
		{
			get
			{
				ListItem item = this.compressorComboBox.SelectedItem as ListItem;
				// Falls back to the last set value, so a compressor absent from the list is still
				// returned.
				return item != null ? (VDInteropDefs.MediaCompressorOptions)item.Value : this.selectedCompressor;
			}
			set
			{
				this.selectedCompressor = value;
				SelectCompressor(value.name);
			}
		}

		/// <summary>
		/// The chosen culture name, or null when none is chosen. Setting an unlisted name
		/// changes nothing; setting never raises <see cref="CultureChanged"/>.
		/// </summary>
		public string SelectedCulture
		{
			get
			{
				ListItem item = this.languageComboBox.SelectedItem as ListItem;
				return item != null ? (string)item.Value : null;
			}
			set
			{
				for (int i = 0; i < this.languageComboBox.Items.Count; i++)
				{
					if (string.Equals((string)((ListItem)this.languageComboBox.Items[i]).Value, value, StringComparison.OrdinalIgnoreCase))
					{
						this.languageComboBox.SelectedIndex = i;
						// A selection made in code does not raise SelectionChangeCommitted.
						// committedCulture is updated here so the next user commit compares
						// against it.
						this.committedCulture = this.SelectedCulture;
						return;
					}
				}
			}
		}

		private void SelectCompressor(string name)
		{
			int index = -1;
			// A null name or no match gives index -1, which clears the selection. With duplicate
			// names the first one wins.
			for (int i = 0; i < this.compressorComboBox.Items.Count && name != null; i++)
			{
				var compressor = (VDInteropDefs.MediaCompressorOptions)((ListItem)this.compressorComboBox.Items[i]).Value;
				if (string.Equals(compressor.name, name, StringComparison.OrdinalIgnoreCase))
				{
					index = i;
					break;
				}
			}
			this.compressorComboBox.SelectedIndex = index;
		}

		private void OnLanguageSelectionChangeCommitted(object sender, EventArgs e)
		{
			string culture = this.SelectedCulture;
			// Picking the committed language again, in any letter case, raises nothing.
			if (string.Equals(culture, this.committedCulture, StringComparison.OrdinalIgnoreCase))
				return;
			this.committedCulture = culture;
			CultureChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnCheckUpdatesButtonClick(object sender, EventArgs e)
		{
			CheckUpdatesClicked?.Invoke(this, EventArgs.Empty);
		}

		private static string GetNativeName(string cultureName)
		{
			try
			{
				// An unknown culture name is shown as the name itself.
				return CultureInfo.GetCultureInfo(cultureName).NativeName;
			}
			catch (CultureNotFoundException)
			{
				return cultureName;
			}
		}

		private CheckBox AddCheckBox(string text, int top)
		{
			var checkBox = new CheckBox { Text = text, Location = new Point(12, top), Size = new Size(396, 22) };
			this.Controls.Add(checkBox);
			return checkBox;
		}

		private void InitializeControls()
		{
			this.SuspendLayout();

			this.keepAspectRatioCheckBox = AddCheckBox("Keep the frames' aspect ratio", 12);
			this.alignCenterCheckBox = AddCheckBox("Align the frames in the centre", 36);
			this.showBordersCheckBox = AddCheckBox("Show frame borders", 60);
			this.usePreviousPositionCheckBox = AddCheckBox("Use the previous main window position", 84);
			this.openLastFilesCheckBox = AddCheckBox("Open the last input files at start", 108);

			this.compressorLabel = new Label { Text = "Compressor:", Location = new Point(12, 147), Size = new Size(110, 20) };
			this.compressorComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(128, 144), Size = new Size(280, 21) };

			this.languageLabel = new Label { Text = "Language:", Location = new Point(12, 180), Size = new Size(110, 20) };
			this.languageComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(128, 177), Size = new Size(280, 21) };
			foreach (string name in CultureNames)
				this.languageComboBox.Items.Add(new ListItem(name, GetNativeName(name)));
			this.languageComboBox.SelectionChangeCommitted += OnLanguageSelectionChangeCommitted;

			this.checkUpdatesButton = new Button { Text = "Check for updates", Location = new Point(12, 224), Size = new Size(140, 25) };
			this.checkUpdatesButton.Click += OnCheckUpdatesButtonClick;

			this.okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 224), Size = new Size(75, 25) };
			this.cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 224), Size = new Size(75, 25) };

			this.Controls.AddRange(new Control[]
			{
				this.compressorLabel, this.compressorComboBox, this.languageLabel, this.languageComboBox,
				this.checkUpdatesButton, this.okButton, this.cancelButton
			});

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(420, 261);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Options";

			this.ResumeLayout(false);
		}

		/// <summary>A list entry: the value it stands for and the text shown.</summary>
		private sealed class ListItem
		{
			public ListItem(object value, string text)
			{
				this.Value = value;
				this.Text = text;
			}

			public object Value { get; }

			public string Text { get; }

			/// <summary>
			/// The combo boxes show this text for the item.
			/// </summary>
			public override string ToString()
			{
				return this.Text;
			}
		}
	}
}
