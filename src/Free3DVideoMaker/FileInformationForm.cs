using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Free3DVideoMaker.VDInterop;

namespace Free3DVideoMaker
{
	/// <summary>
	/// Shows what is known about an opened media file: its name, frame range and streams.
	/// </summary>
	public class FileInformationForm : Form
	{
		/// <summary>
		/// Shown for a row whose value is unknown. An absent audio codec shows "none" instead.
		/// </summary>
		private const string NoValue = "-";

		private ListView informationListView;
		private ColumnHeader propertyColumnHeader;
		private ColumnHeader valueColumnHeader;
		private Button okButton;

		public FileInformationForm()
		{
			InitializeControls();
		}

		public string FileName { get; set; }

		/// <summary>The file's frame range; may be null.</summary>
		public FrameInterval VideoFrameInterval { get; set; }

		public VDInteropDefs.VideoStreamOptions VideoStreamOptions { get; set; }

		public VDInteropDefs.AudioStreamOptions AudioStreamOptions { get; set; }

		/// <summary>The list of rows (property, value), filled when the form loads.</summary>
		public ListView InformationListView
		{
			get { return this.informationListView; }
		}

		/// <summary>
		/// The rows are built once, on load, so the properties must be set before the form is
		/// shown. Later changes do not reach the list.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			FillInformation();
		}

		private void FillInformation()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			FrameInterval interval = this.VideoFrameInterval;
			bool hasInterval = interval != null && interval.IsValidInterval();
			VDInteropDefs.VideoStreamOptions video = this.VideoStreamOptions;
			VDInteropDefs.AudioStreamOptions audio = this.AudioStreamOptions;
			// Audio counts as present only when its codec has a name. Without one, sample rate and
			// channels show NoValue instead of their stored numbers.
			bool hasAudio = !string.IsNullOrEmpty(audio.codec.name);

			// BeginUpdate and EndUpdate keep the list from redrawing once for every added row.
			this.informationListView.BeginUpdate();
			this.informationListView.Items.Clear();
			AddRow("File name", string.IsNullOrEmpty(this.FileName) ? NoValue : this.FileName);
			AddRow("Frames", hasInterval
				? interval.StartFrame.ToString(culture) + " - " + interval.EndFrame.ToString(culture)
				: NoValue);
			AddRow("Frames count", hasInterval ? interval.FramesCount.ToString(culture) : NoValue);
			AddRow("Video codec", FormatCodec(video.codec, NoValue));
			AddRow("Video size", video.width.ToString(culture) + " x " + video.height.ToString(culture));
			// At most three decimals, trailing zeros dropped: 25 gives "25", 29.97 gives "29.97",
			// 23.976023 gives "23.976".
			AddRow("Frame rate", video.frameRate.ToString("0.###", culture));
			AddRow("Audio codec", FormatCodec(audio.codec, "none"));
			AddRow("Audio sample rate", hasAudio ? audio.sampleRate.ToString(culture) : NoValue);
			AddRow("Audio channels", hasAudio ? audio.channels.ToString(culture) : NoValue);
			this.informationListView.EndUpdate();
		}

		/// <summary>
		/// Gives "name (desc)", or just the name when desc is empty, or emptyText when there is no
		/// name.
		/// </summary>
		private static string FormatCodec(VDInteropDefs.CodecOptions codec, string emptyText)
		{
			if (string.IsNullOrEmpty(codec.name))
				return emptyText;
			return string.IsNullOrEmpty(codec.desc) ? codec.name : codec.name + " (" + codec.desc + ")";
		}

		private void AddRow(string property, string value)
		{
			this.informationListView.Items.Add(new ListViewItem(new[] { property, value }));
		}

		private void InitializeControls()
		{
			this.SuspendLayout();

			this.propertyColumnHeader = new ColumnHeader { Text = "Property", Width = 130 };
			this.valueColumnHeader = new ColumnHeader { Text = "Value", Width = 270 };

			this.informationListView = new ListView
			{
				View = View.Details,
				FullRowSelect = true,
				GridLines = true,
				LabelEdit = false,
				MultiSelect = false,
				HideSelection = false,
				HeaderStyle = ColumnHeaderStyle.Nonclickable,
				Location = new Point(12, 12),
				Size = new Size(416, 230),
				Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
			};
			this.informationListView.Columns.AddRange(new[] { this.propertyColumnHeader, this.valueColumnHeader });

			this.okButton = new Button
			{
				Text = "OK",
				DialogResult = DialogResult.OK,
				Location = new Point(353, 254),
				Size = new Size(75, 25),
				Anchor = AnchorStyles.Bottom | AnchorStyles.Right
			};

			this.Controls.Add(this.informationListView);
			this.Controls.Add(this.okButton);

			// Enter and Esc both close the dialog with OK, because it only shows information.
			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
			this.ClientSize = new Size(440, 291);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "File information";

			this.ResumeLayout(false);
		}
	}
}
