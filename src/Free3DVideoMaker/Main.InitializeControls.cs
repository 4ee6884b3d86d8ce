/*
 * Builds the whole main window in one pass. It creates every control, menu item, dialog and
 * background worker as a field of the form, names most of them, applies their localized properties
 * from the form's resources and hooks their events to the form's handler methods. Layout is
 * suspended on the containers and on the form before any property is set, and resumed only after
 * everything is added, so one layout pass runs at the end instead of one per change. Control names
 * and resource keys come from numbered lookups in ResourceHolder.Strings, not from literals. The
 * picture boxes sit in a table inside rangePanel and share one context menu with that table.
 * conversionWorker reports progress and completion through events, while previewWorker has only a
 * DoWork handler.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.Controls;

namespace Free3DVideoMaker
{
	public partial class Main : DVDVideoSoft.AppFx.DvsMain
	{
		/// <summary>
		/// Each call builds a new set of controls, attaches their handlers and appends them to the
		/// form's Controls collection. NoInlining stops the JIT from merging this method into its
		/// caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeControls()
		{
			// The container is created first because framesContextMenu is constructed with it. A
			// component built with a container registers itself there, so disposing components
			// also disposes the menu. No other object created below is passed this container.
			this.components = new System.ComponentModel.Container();
			// ApplyResources on this manager reads keys of the form name.Property for the current
			// UI culture, falling back to the neutral resources, and assigns each property it
			// finds. That is why most controls get their text, size and location from resources,
			// and only their behavior and colors are set in code.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
			// All objects are created before any is configured because several refer to each
			// other. rangePanel takes the range labels, the selectors and framesTableLayoutPanel
			// as children. The table takes the three picture boxes. The table and the picture
			// boxes all point at framesContextMenu.
			this.spareButton = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.statusLabel = new System.Windows.Forms.Label();
			this.optionsButton = new System.Windows.Forms.Button();
			this.anaglyphMethodComboBox = new System.Windows.Forms.ComboBox();
			this.outputCaptionLabel = new System.Windows.Forms.Label();
			this.anaglyphMethodLabel = new System.Windows.Forms.Label();
			this.firstSeparatorLabel = new System.Windows.Forms.Label();
			this.secondSeparatorLabel = new System.Windows.Forms.Label();
			this.browseOutputButton = new System.Windows.Forms.Button();
			this.swapSourcesButton = new System.Windows.Forms.Button();
			this.outputPathTextBox = new System.Windows.Forms.TextBox();
			this.convertButton = new System.Windows.Forms.Button();
			this.openSecondButton = new System.Windows.Forms.Button();
			this.openFirstButton = new System.Windows.Forms.Button();
			this.rangePanel = new System.Windows.Forms.Panel();
			this.firstRangeLabel = new System.Windows.Forms.Label();
			this.secondRangeLabel = new System.Windows.Forms.Label();
			this.firstRangeSelector = new DVDVideoSoft.Controls.RangeSelector();
			this.secondRangeSelector = new DVDVideoSoft.Controls.RangeSelector();
			this.framesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.framesContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.keepAspectRatioMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.alignCenterImagesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showFrameBordersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.firstSourceInformationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.secondSourceInformationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.outputInformationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.showAllFramesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showOutputFrameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showFirstInputFrameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showSecondInputFrameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showFirstInputAndOutputMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showSecondInputAndOutputMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showFirstAndSecondInputMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.copyFirstInputFrameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copySecondInputFrameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyOutputFrameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyScreenshotsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.secondFramePictureBox = new System.Windows.Forms.PictureBox();
			this.firstFramePictureBox = new System.Windows.Forms.PictureBox();
			this.outputFramePictureBox = new System.Windows.Forms.PictureBox();
			// Neither BackgroundWorker is a control. They are not added to Controls or to
			// components, and only their event hookups below connect them to the form.
			this.conversionWorker = new System.ComponentModel.BackgroundWorker();
			// The open dialog gets a FileOk handler further down, and that handler can set Cancel
			// to keep the dialog open after a file is picked. The save dialog gets no handlers or
			// properties here, so it keeps the framework defaults until code sets them.
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.syncCheckBox = new System.Windows.Forms.CheckBox();
			this.menuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.playOutputButton = new System.Windows.Forms.Button();
			this.previewWorker = new System.ComponentModel.BackgroundWorker();
			this.positionTrackBar = new DVDVideoSoft.Controls.RangeSelector();
			// SuspendLayout on the child containers and on the form defers layout while properties
			// and children are set. Each call is paired with a ResumeLayout at the end of the
			// method, inner containers first and the form last.
			this.rangePanel.SuspendLayout();
			this.framesTableLayoutPanel.SuspendLayout();
			this.framesContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.secondFramePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.firstFramePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.outputFramePictureBox)).BeginInit();
			// The picture boxes implement ISupportInitialize. The BeginInit calls above and the
			// EndInit calls at the end bracket their setup, so anything that depends on several
			// properties is handled once, after all of them are set.
			this.SuspendLayout();
			// 
			// spareButton
			// 
			resources.ApplyResources(this.spareButton, ResourceHolder.Strings.GetString(4242));
			// Name, like each resource key in this method, is looked up by number in
			// ResourceHolder.Strings. Code that finds controls by Name depends on those entries,
			// not on the field names.
			this.spareButton.Name = ResourceHolder.Strings.GetString(4274);
			this.spareButton.UseVisualStyleBackColor = true;
			// spareButton has only this Click handler and no text or size set in code, so
			// everything visible about it comes from resources.
			this.spareButton.Click += new System.EventHandler(this.OnNoOpEvent);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, ResourceHolder.Strings.GetString(4306));
			// progressBar gets no events and no Minimum, Maximum or Value here. It starts at the
			// control defaults, a 0 to 100 range with Value 0, unless its resources set those
			// properties.
			this.progressBar.Name = ResourceHolder.Strings.GetString(4332);
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, ResourceHolder.Strings.GetString(4358));
			// A Transparent back color makes the label draw its parent's background behind its
			// text, so whatever the form paints in OnMainPaint shows through around the status
			// text.
			this.statusLabel.BackColor = System.Drawing.Color.Transparent;
			this.statusLabel.Name = ResourceHolder.Strings.GetString(4386);
			// 
			// optionsButton
			// 
			resources.ApplyResources(this.optionsButton, ResourceHolder.Strings.GetString(4414));
			this.optionsButton.Name = ResourceHolder.Strings.GetString(4438);
			this.optionsButton.UseVisualStyleBackColor = true;
			this.optionsButton.Click += new System.EventHandler(this.OnOptionsClicked);
			// 
			// anaglyphMethodComboBox
			// 
			resources.ApplyResources(this.anaglyphMethodComboBox, ResourceHolder.Strings.GetString(4462));
			// DropDownList lets the user pick only from the list and not type text. No items are
			// added in this method, so the box starts empty, with SelectedIndex -1, until items
			// are added and one is selected.
			this.anaglyphMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.anaglyphMethodComboBox.FormattingEnabled = true;
			this.anaglyphMethodComboBox.Name = ResourceHolder.Strings.GetString(4494);
			// SelectedIndexChanged also fires when code changes SelectedIndex, so filling or
			// resetting the list from code can run OnAnaglyphMethodChanged too.
			this.anaglyphMethodComboBox.SelectedIndexChanged += new System.EventHandler(this.OnAnaglyphMethodChanged);
			// 
			// outputCaptionLabel
			// 
			resources.ApplyResources(this.outputCaptionLabel, ResourceHolder.Strings.GetString(4526));
			this.outputCaptionLabel.BackColor = System.Drawing.Color.Transparent;
			this.outputCaptionLabel.Name = ResourceHolder.Strings.GetString(4558);
			// 
			// anaglyphMethodLabel
			// 
			resources.ApplyResources(this.anaglyphMethodLabel, ResourceHolder.Strings.GetString(4590));
			this.anaglyphMethodLabel.BackColor = System.Drawing.Color.Transparent;
			this.anaglyphMethodLabel.Name = ResourceHolder.Strings.GetString(4624);
			// 
			// firstSeparatorLabel
			// 
			resources.ApplyResources(this.firstSeparatorLabel, ResourceHolder.Strings.GetString(4658));
			// Fixed3D gives these labels a sunken border. Their size and position, which decide
			// how that border appears, come only from resources.
			this.firstSeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.firstSeparatorLabel.Name = ResourceHolder.Strings.GetString(4688);
			// 
			// secondSeparatorLabel
			// 
			resources.ApplyResources(this.secondSeparatorLabel, ResourceHolder.Strings.GetString(4718));
			this.secondSeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.secondSeparatorLabel.Name = ResourceHolder.Strings.GetString(4748);
			// 
			// browseOutputButton
			// 
			resources.ApplyResources(this.browseOutputButton, ResourceHolder.Strings.GetString(4778));
			this.browseOutputButton.Name = ResourceHolder.Strings.GetString(4806);
			this.browseOutputButton.UseVisualStyleBackColor = true;
			this.browseOutputButton.Click += new System.EventHandler(this.OnBrowseOutputClicked);
			// 
			// swapSourcesButton
			// 
			resources.ApplyResources(this.swapSourcesButton, ResourceHolder.Strings.GetString(4834));
			this.swapSourcesButton.Name = ResourceHolder.Strings.GetString(4858);
			this.swapSourcesButton.UseVisualStyleBackColor = true;
			this.swapSourcesButton.Click += new System.EventHandler(this.OnSwapSourcesClicked);
			// 
			// outputPathTextBox
			// 
			resources.ApplyResources(this.outputPathTextBox, ResourceHolder.Strings.GetString(4882));
			this.outputPathTextBox.Name = ResourceHolder.Strings.GetString(4918);
			// Any edit to the path, typed or set from code, first takes it as the output path, then
			// enables the play button only while it names a file.
			this.outputPathTextBox.TextChanged += new System.EventHandler(this.OnOutputPathChanged);
			this.outputPathTextBox.TextChanged += new System.EventHandler(this.UpdatePlayOutputButton);
			// 
			// convertButton
			// 
			resources.ApplyResources(this.convertButton, ResourceHolder.Strings.GetString(4954));
			this.convertButton.Name = ResourceHolder.Strings.GetString(4984);
			this.convertButton.UseVisualStyleBackColor = true;
			this.convertButton.Click += new System.EventHandler(this.OnConvertClicked);
			// 
			// openSecondButton
			// 
			resources.ApplyResources(this.openSecondButton, ResourceHolder.Strings.GetString(5014));
			this.openSecondButton.Name = ResourceHolder.Strings.GetString(5048);
			this.openSecondButton.UseVisualStyleBackColor = true;
			this.openSecondButton.Click += new System.EventHandler(this.OnOpenSecondClicked);
			// 
			// openFirstButton
			// 
			resources.ApplyResources(this.openFirstButton, ResourceHolder.Strings.GetString(5082));
			this.openFirstButton.Name = ResourceHolder.Strings.GetString(5114);
			this.openFirstButton.UseVisualStyleBackColor = true;
			this.openFirstButton.Click += new System.EventHandler(this.OnOpenFirstClicked);
			// 
			// rangePanel
			// 
			resources.ApplyResources(this.rangePanel, ResourceHolder.Strings.GetString(5146));
			// rangePanel's children are added before their own properties are set. Layout is
			// suspended, so nothing is arranged until the panel's ResumeLayout at the end. The add
			// order also sets z-order inside the panel, with firstRangeLabel frontmost.
			this.rangePanel.Controls.Add(this.firstRangeLabel);
			this.rangePanel.Controls.Add(this.secondRangeLabel);
			this.rangePanel.Controls.Add(this.firstRangeSelector);
			this.rangePanel.Controls.Add(this.secondRangeSelector);
			this.rangePanel.Controls.Add(this.framesTableLayoutPanel);
			this.rangePanel.Name = ResourceHolder.Strings.GetString(5196);
			// 
			// firstRangeLabel
			// 
			resources.ApplyResources(this.firstRangeLabel, ResourceHolder.Strings.GetString(5246));
			this.firstRangeLabel.Name = ResourceHolder.Strings.GetString(5282);
			// 
			// secondRangeLabel
			// 
			resources.ApplyResources(this.secondRangeLabel, ResourceHolder.Strings.GetString(5318));
			this.secondRangeLabel.Name = ResourceHolder.Strings.GetString(5352);
			// 
			// firstRangeSelector
			// 
			resources.ApplyResources(this.firstRangeSelector, ResourceHolder.Strings.GetString(5386));
			// Both range selectors get identical settings: Minimum 0, Maximum 100, Position 0,
			// RangeFrom and RangeTo 0, IntersectionFrom and IntersectionTo 0, AreaHeight 9,
			// AreaOffset 2, ThumbRadius 1 and MarkerSize 5. Only their names and event handlers
			// differ.
			this.firstRangeSelector.AreaBorderColor = System.Drawing.Color.Gray;
			this.firstRangeSelector.AreaHeight = 9;
			this.firstRangeSelector.AreaInternalColor = System.Drawing.Color.White;
			this.firstRangeSelector.AreaOffset = 2;
			this.firstRangeSelector.BackColor = System.Drawing.Color.Transparent;
			this.firstRangeSelector.Editable = true;
			this.firstRangeSelector.IntersectionColor = System.Drawing.Color.Orange;
			this.firstRangeSelector.IntersectionFrom = 0;
			this.firstRangeSelector.IntersectionTo = 0;
			this.firstRangeSelector.MarkerSize = 5;
			this.firstRangeSelector.Maximum = 100;
			this.firstRangeSelector.Minimum = 0;
			this.firstRangeSelector.Name = ResourceHolder.Strings.GetString(5426);
			this.firstRangeSelector.Position = 0;
			// FromArgb with three components gives an opaque color with red 0, green 148 and blue
			// 255. All three RangeSelector instances in this method use this same range color.
			this.firstRangeSelector.RangeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
			this.firstRangeSelector.RangeFrom = 0;
			this.firstRangeSelector.RangeTo = 0;
			this.firstRangeSelector.ShowCurrentPosMarker = true;
			this.firstRangeSelector.ShowRangePos = true;
			this.firstRangeSelector.ThumbColor = System.Drawing.Color.Gray;
			this.firstRangeSelector.ThumbRadius = 1;
			// SliderType.RangeSelector is set here and on the second selector, and
			// positionTrackBar uses SliderType.RangeTrackBar. Only these two RangeSelector-type
			// instances get range-change handlers.
			this.firstRangeSelector.Type = DVDVideoSoft.Controls.RangeSelector.SliderType.RangeSelector;
			// Moving the start of the first range calls OnFirstRangeFromChanged. Moving its end calls
			// OnFirstRangeToChanged. The second range has its own pair of handlers.
			this.firstRangeSelector.RangeFromChanged += new DVDVideoSoft.Controls.RangeSelector.RangeFromChangedDelegate(this.OnFirstRangeFromChanged);
			this.firstRangeSelector.RangeToChanged += new DVDVideoSoft.Controls.RangeSelector.RangeToChangedDelegate(this.OnFirstRangeToChanged);
			// 
			// secondRangeSelector
			// 
			resources.ApplyResources(this.secondRangeSelector, ResourceHolder.Strings.GetString(5466));
			this.secondRangeSelector.AreaBorderColor = System.Drawing.Color.Gray;
			this.secondRangeSelector.AreaHeight = 9;
			this.secondRangeSelector.AreaInternalColor = System.Drawing.Color.White;
			this.secondRangeSelector.AreaOffset = 2;
			this.secondRangeSelector.BackColor = System.Drawing.Color.Transparent;
			this.secondRangeSelector.Editable = true;
			this.secondRangeSelector.IntersectionColor = System.Drawing.Color.Orange;
			this.secondRangeSelector.IntersectionFrom = 0;
			this.secondRangeSelector.IntersectionTo = 0;
			this.secondRangeSelector.MarkerSize = 5;
			this.secondRangeSelector.Maximum = 100;
			this.secondRangeSelector.Minimum = 0;
			this.secondRangeSelector.Name = ResourceHolder.Strings.GetString(5508);
			this.secondRangeSelector.Position = 0;
			this.secondRangeSelector.RangeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
			this.secondRangeSelector.RangeFrom = 0;
			this.secondRangeSelector.RangeTo = 0;
			this.secondRangeSelector.ShowCurrentPosMarker = true;
			this.secondRangeSelector.ShowRangePos = true;
			this.secondRangeSelector.ThumbColor = System.Drawing.Color.Gray;
			this.secondRangeSelector.ThumbRadius = 1;
			this.secondRangeSelector.Type = DVDVideoSoft.Controls.RangeSelector.SliderType.RangeSelector;
			// Changes on secondRangeSelector go to the second-range handlers. positionTrackBar,
			// added further down, is a separate control with a different type.
			this.secondRangeSelector.RangeFromChanged += new DVDVideoSoft.Controls.RangeSelector.RangeFromChangedDelegate(this.OnSecondRangeFromChanged);
			this.secondRangeSelector.RangeToChanged += new DVDVideoSoft.Controls.RangeSelector.RangeToChangedDelegate(this.OnSecondRangeToChanged);
			// 
			// framesTableLayoutPanel
			// 
			resources.ApplyResources(this.framesTableLayoutPanel, ResourceHolder.Strings.GetString(5550));
			// The table and each picture box all use framesContextMenu. Right-clicking a frame, or
			// the space between frames, opens the same menu and runs the same Opening handler. A
			// handler that needs to know which area was clicked can read the menu's SourceControl.
			this.framesTableLayoutPanel.ContextMenuStrip = this.framesContextMenu;
			// Each picture box is placed by explicit column and row, not by add order. The first
			// frame goes in column 0, the output in column 1 and the second frame in column 2, all
			// in row 0. So adding secondFramePictureBox first does not put it on the left.
			this.framesTableLayoutPanel.Controls.Add(this.secondFramePictureBox, 2, 0);
			this.framesTableLayoutPanel.Controls.Add(this.firstFramePictureBox, 0, 0);
			this.framesTableLayoutPanel.Controls.Add(this.outputFramePictureBox, 1, 0);
			this.framesTableLayoutPanel.Name = ResourceHolder.Strings.GetString(5598);
			// 
			// framesContextMenu
			// 
			this.framesContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.keepAspectRatioMenuItem,
									this.alignCenterImagesMenuItem,
									this.showFrameBordersMenuItem,
									this.menuSeparator1,
									this.firstSourceInformationMenuItem,
									this.secondSourceInformationMenuItem,
									this.outputInformationMenuItem,
									this.menuSeparator2,
									this.showAllFramesMenuItem,
									this.showOutputFrameMenuItem,
									this.showFirstInputFrameMenuItem,
									this.showSecondInputFrameMenuItem,
									this.showFirstInputAndOutputMenuItem,
									this.showSecondInputAndOutputMenuItem,
									this.showFirstAndSecondInputMenuItem,
									this.menuSeparator3,
									this.copyFirstInputFrameMenuItem,
									this.copySecondInputFrameMenuItem,
									this.copyOutputFrameMenuItem,
									this.copyScreenshotsMenuItem});
			// Items appear in AddRange order: three check options, three information items, seven
			// items whose names start with show and four copy items. A separator sits between each
			// group, twenty entries in all.
			this.framesContextMenu.Name = ResourceHolder.Strings.GetString(5646);
			resources.ApplyResources(this.framesContextMenu, ResourceHolder.Strings.GetString(5692));
			// Opening the menu sets each option item's check mark from the option it shows.
			this.framesContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnFramesContextMenuOpening);
			// 
			// keepAspectRatioMenuItem
			// 
			this.keepAspectRatioMenuItem.CheckOnClick = true;
			// With CheckOnClick, a ToolStripMenuItem flips Checked before it raises Click, so
			// OnKeepAspectRatioClicked sees the new state. For example, clicking an unchecked item
			// runs the handler with Checked already true.
			this.keepAspectRatioMenuItem.Name = ResourceHolder.Strings.GetString(5738);
			resources.ApplyResources(this.keepAspectRatioMenuItem, ResourceHolder.Strings.GetString(5830));
			this.keepAspectRatioMenuItem.Click += new System.EventHandler(this.OnKeepAspectRatioClicked);
			// 
			// alignCenterImagesMenuItem
			// 
			this.alignCenterImagesMenuItem.CheckOnClick = true;
			// alignCenterImagesMenuItem toggles the same way. It starts unchecked because Checked
			// is not set here.
			this.alignCenterImagesMenuItem.Name = ResourceHolder.Strings.GetString(5922);
			resources.ApplyResources(this.alignCenterImagesMenuItem, ResourceHolder.Strings.GetString(5994));
			this.alignCenterImagesMenuItem.Click += new System.EventHandler(this.OnAlignCenterImagesClicked);
			// 
			// showFrameBordersMenuItem
			// 
			this.showFrameBordersMenuItem.Checked = true;
			this.showFrameBordersMenuItem.CheckOnClick = true;
			this.showFrameBordersMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showFrameBordersMenuItem.Name = ResourceHolder.Strings.GetString(6066);
			resources.ApplyResources(this.showFrameBordersMenuItem, ResourceHolder.Strings.GetString(6146));
			this.showFrameBordersMenuItem.Click += new System.EventHandler(this.OnShowFrameBordersClicked);
			// 
			// menuSeparator1
			// 
			this.menuSeparator1.Name = ResourceHolder.Strings.GetString(6226);
			resources.ApplyResources(this.menuSeparator1, ResourceHolder.Strings.GetString(6266));
			// 
			// firstSourceInformationMenuItem
			// 
			this.firstSourceInformationMenuItem.Name = ResourceHolder.Strings.GetString(6306);
			resources.ApplyResources(this.firstSourceInformationMenuItem, ResourceHolder.Strings.GetString(6382));
			// The three information items have no CheckOnClick, so clicking them only raises Click
			// and changes no check mark.
			this.firstSourceInformationMenuItem.Click += new System.EventHandler(this.OnFirstSourceInformationClicked);
			// 
			// secondSourceInformationMenuItem
			// 
			this.secondSourceInformationMenuItem.Name = ResourceHolder.Strings.GetString(6458);
			resources.ApplyResources(this.secondSourceInformationMenuItem, ResourceHolder.Strings.GetString(6536));
			this.secondSourceInformationMenuItem.Click += new System.EventHandler(this.OnSecondSourceInformationClicked);
			// 
			// outputInformationMenuItem
			// 
			this.outputInformationMenuItem.Name = ResourceHolder.Strings.GetString(6614);
			resources.ApplyResources(this.outputInformationMenuItem, ResourceHolder.Strings.GetString(6694));
			this.outputInformationMenuItem.Click += new System.EventHandler(this.OnOutputInformationClicked);
			// 
			// menuSeparator2
			// 
			this.menuSeparator2.Name = ResourceHolder.Strings.GetString(6774);
			resources.ApplyResources(this.menuSeparator2, ResourceHolder.Strings.GetString(6814));
			// 
			// showAllFramesMenuItem
			// 
			this.showAllFramesMenuItem.Name = ResourceHolder.Strings.GetString(6854);
			resources.ApplyResources(this.showAllFramesMenuItem, ResourceHolder.Strings.GetString(6934));
			// The seven show items also lack CheckOnClick, so a check mark on any of them appears
			// only if code sets it, never from a click alone.
			this.showAllFramesMenuItem.Click += new System.EventHandler(this.OnShowAllFramesClicked);
			// 
			// showOutputFrameMenuItem
			// 
			this.showOutputFrameMenuItem.Name = ResourceHolder.Strings.GetString(7014);
			resources.ApplyResources(this.showOutputFrameMenuItem, ResourceHolder.Strings.GetString(7098));
			this.showOutputFrameMenuItem.Click += new System.EventHandler(this.OnShowOutputFrameClicked);
			// 
			// showFirstInputFrameMenuItem
			// 
			this.showFirstInputFrameMenuItem.Name = ResourceHolder.Strings.GetString(7182);
			resources.ApplyResources(this.showFirstInputFrameMenuItem, ResourceHolder.Strings.GetString(7272));
			this.showFirstInputFrameMenuItem.Click += new System.EventHandler(this.OnShowFirstInputFrameClicked);
			// 
			// showSecondInputFrameMenuItem
			// 
			this.showSecondInputFrameMenuItem.Name = ResourceHolder.Strings.GetString(7362);
			resources.ApplyResources(this.showSecondInputFrameMenuItem, ResourceHolder.Strings.GetString(7454));
			this.showSecondInputFrameMenuItem.Click += new System.EventHandler(this.OnShowSecondInputFrameClicked);
			// 
			// showFirstInputAndOutputMenuItem
			// 
			this.showFirstInputAndOutputMenuItem.Name = ResourceHolder.Strings.GetString(7546);
			resources.ApplyResources(this.showFirstInputAndOutputMenuItem, ResourceHolder.Strings.GetString(7656));
			this.showFirstInputAndOutputMenuItem.Click += new System.EventHandler(this.OnShowFirstInputAndOutputClicked);
			// 
			// showSecondInputAndOutputMenuItem
			// 
			this.showSecondInputAndOutputMenuItem.Name = ResourceHolder.Strings.GetString(7766);
			resources.ApplyResources(this.showSecondInputAndOutputMenuItem, ResourceHolder.Strings.GetString(7878));
			this.showSecondInputAndOutputMenuItem.Click += new System.EventHandler(this.OnShowSecondInputAndOutputClicked);
			// 
			// showFirstAndSecondInputMenuItem
			// 
			this.showFirstAndSecondInputMenuItem.Name = ResourceHolder.Strings.GetString(7990);
			resources.ApplyResources(this.showFirstAndSecondInputMenuItem, ResourceHolder.Strings.GetString(8098));
			this.showFirstAndSecondInputMenuItem.Click += new System.EventHandler(this.OnShowFirstAndSecondInputClicked);
			// 
			// menuSeparator3
			// 
			this.menuSeparator3.Name = ResourceHolder.Strings.GetString(8206);
			resources.ApplyResources(this.menuSeparator3, ResourceHolder.Strings.GetString(8246));
			// 
			// copyFirstInputFrameMenuItem
			// 
			this.copyFirstInputFrameMenuItem.Name = ResourceHolder.Strings.GetString(8286);
			resources.ApplyResources(this.copyFirstInputFrameMenuItem, ResourceHolder.Strings.GetString(8382));
			// The four copy items are plain commands, each with one Click handler.
			this.copyFirstInputFrameMenuItem.Click += new System.EventHandler(this.OnCopyFirstInputFrameClicked);
			// 
			// copySecondInputFrameMenuItem
			// 
			this.copySecondInputFrameMenuItem.Name = ResourceHolder.Strings.GetString(8478);
			resources.ApplyResources(this.copySecondInputFrameMenuItem, ResourceHolder.Strings.GetString(8576));
			this.copySecondInputFrameMenuItem.Click += new System.EventHandler(this.OnCopySecondInputFrameClicked);
			// 
			// copyOutputFrameMenuItem
			// 
			this.copyOutputFrameMenuItem.Name = ResourceHolder.Strings.GetString(8674);
			resources.ApplyResources(this.copyOutputFrameMenuItem, ResourceHolder.Strings.GetString(8764));
			this.copyOutputFrameMenuItem.Click += new System.EventHandler(this.OnCopyOutputFrameClicked);
			// 
			// copyScreenshotsMenuItem
			// 
			this.copyScreenshotsMenuItem.Name = ResourceHolder.Strings.GetString(8854);
			resources.ApplyResources(this.copyScreenshotsMenuItem, ResourceHolder.Strings.GetString(8966));
			this.copyScreenshotsMenuItem.Click += new System.EventHandler(this.OnCopyScreenshotsClicked);
			// 
			// secondFramePictureBox
			// 
			resources.ApplyResources(this.secondFramePictureBox, ResourceHolder.Strings.GetString(9078));
			// Each frame box gets a single-line border, the shared menu and TabStop false, so Tab
			// focus skips the frames and moves between the other controls.
			this.secondFramePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.secondFramePictureBox.ContextMenuStrip = this.framesContextMenu;
			this.secondFramePictureBox.Name = ResourceHolder.Strings.GetString(9112);
			this.secondFramePictureBox.TabStop = false;
			// 
			// firstFramePictureBox
			// 
			resources.ApplyResources(this.firstFramePictureBox, ResourceHolder.Strings.GetString(9146));
			this.firstFramePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.firstFramePictureBox.ContextMenuStrip = this.framesContextMenu;
			this.firstFramePictureBox.Name = ResourceHolder.Strings.GetString(9178);
			this.firstFramePictureBox.TabStop = false;
			// 
			// outputFramePictureBox
			// 
			resources.ApplyResources(this.outputFramePictureBox, ResourceHolder.Strings.GetString(9210));
			this.outputFramePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.outputFramePictureBox.ContextMenuStrip = this.framesContextMenu;
			this.outputFramePictureBox.Name = ResourceHolder.Strings.GetString(9248);
			this.outputFramePictureBox.TabStop = false;
			// 
			// conversionWorker
			// 
			this.conversionWorker.WorkerReportsProgress = true;
			this.conversionWorker.WorkerSupportsCancellation = true;
			// OnConversionWorkerDoWork runs on a thread-pool thread, so it must not touch controls
			// directly. ProgressChanged and RunWorkerCompleted are raised through the
			// synchronization context captured when RunWorkerAsync is called, which is the UI
			// thread when the worker is started from a form handler.
			this.conversionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnConversionWorkerDoWork);
			this.conversionWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnConversionProgressChanged);
			this.conversionWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnConversionCompleted);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OnOpenFileDialogFileOk);
			// 
			// syncCheckBox
			// 
			resources.ApplyResources(this.syncCheckBox, ResourceHolder.Strings.GetString(9286));
			this.syncCheckBox.Name = ResourceHolder.Strings.GetString(9336);
			this.syncCheckBox.UseVisualStyleBackColor = true;
			// CheckedChanged fires on changes made from code as well as on clicks, so setting
			// syncCheckBox.Checked from code also runs UpdateControlStates.
			this.syncCheckBox.CheckedChanged += new System.EventHandler(this.UpdateControlStates);
			// 
			// menuSeparator4
			// 
			this.menuSeparator4.Name = ResourceHolder.Strings.GetString(9386);
			resources.ApplyResources(this.menuSeparator4, ResourceHolder.Strings.GetString(9426));
			// 
			// playOutputButton
			// 
			resources.ApplyResources(this.playOutputButton, ResourceHolder.Strings.GetString(9466));
			this.playOutputButton.Name = ResourceHolder.Strings.GetString(9502);
			this.playOutputButton.UseVisualStyleBackColor = true;
			this.playOutputButton.Click += new System.EventHandler(this.OnPlayOutputClicked);
			// 
			// previewWorker
			// 
			this.previewWorker.WorkerSupportsCancellation = true;
			this.previewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnPreviewWorkerDoWork);
			// 
			// positionTrackBar
			// 
			resources.ApplyResources(this.positionTrackBar, ResourceHolder.Strings.GetString(9538));
			// positionTrackBar is a third RangeSelector set up as a track bar. It uses AreaHeight
			// 8 and AreaOffset 0 instead of 9 and 2, a red thumb of radius 7 instead of gray 1,
			// and a yellow intersection color. Its position marker is hidden and its back color is
			// not set to Transparent. It keeps the same 0 to 100 scale and Position 0 as the
			// selectors.
			this.positionTrackBar.AreaBorderColor = System.Drawing.Color.Gray;
			this.positionTrackBar.AreaHeight = 8;
			this.positionTrackBar.AreaInternalColor = System.Drawing.Color.White;
			this.positionTrackBar.AreaOffset = 0;
			this.positionTrackBar.Editable = true;
			this.positionTrackBar.IntersectionColor = System.Drawing.Color.Yellow;
			this.positionTrackBar.IntersectionFrom = 0;
			this.positionTrackBar.IntersectionTo = 0;
			this.positionTrackBar.MarkerSize = 5;
			this.positionTrackBar.Maximum = 100;
			this.positionTrackBar.Minimum = 0;
			this.positionTrackBar.Name = ResourceHolder.Strings.GetString(9566);
			this.positionTrackBar.Position = 0;
			this.positionTrackBar.RangeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
			this.positionTrackBar.RangeFrom = 0;
			this.positionTrackBar.RangeTo = 0;
			this.positionTrackBar.ShowCurrentPosMarker = false;
			this.positionTrackBar.ShowRangePos = true;
			this.positionTrackBar.ThumbColor = System.Drawing.Color.Red;
			this.positionTrackBar.ThumbRadius = 7;
			this.positionTrackBar.Type = DVDVideoSoft.Controls.RangeSelector.SliderType.RangeTrackBar;
			// Only PositionChanged is handled on this control, and it goes to
			// UpdatePreviewPosition. Its range events are not subscribed, so a range change on it
			// runs no handler from this method.
			this.positionTrackBar.PositionChanged += new DVDVideoSoft.Controls.RangeSelector.PositionChangedDelegate(this.UpdatePreviewPosition);
			// 
			// Main
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			// The form's own resources are applied before its children are added. Layout is
			// suspended, so this only stores the values.
			resources.ApplyResources(this, ResourceHolder.Strings.GetString(9594));
			// Add order sets the z-order. Earlier controls end up in front of later ones where
			// they overlap, so positionTrackBar sits on top.
			this.Controls.Add(this.positionTrackBar);
			this.Controls.Add(this.syncCheckBox);
			// rangePanel brings its children with it, the range controls and the frame table, so
			// they need no Add of their own on the form.
			this.Controls.Add(this.rangePanel);
			this.Controls.Add(this.spareButton);
			this.Controls.Add(this.playOutputButton);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.optionsButton);
			this.Controls.Add(this.anaglyphMethodComboBox);
			this.Controls.Add(this.firstSeparatorLabel);
			this.Controls.Add(this.outputCaptionLabel);
			this.Controls.Add(this.secondSeparatorLabel);
			this.Controls.Add(this.anaglyphMethodLabel);
			this.Controls.Add(this.browseOutputButton);
			this.Controls.Add(this.swapSourcesButton);
			this.Controls.Add(this.outputPathTextBox);
			this.Controls.Add(this.convertButton);
			this.Controls.Add(this.openSecondButton);
			this.Controls.Add(this.openFirstButton);
			this.Name = ResourceHolder.Strings.GetString(9608);
			// SizeGripStyle.Show draws the resize grip in the lower-right corner even where it
			// would otherwise be hidden.
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			// Load runs before the form first appears and Shown right after its first display.
			// Activated runs each time the form gains focus.
			this.Load += new System.EventHandler(this.OnMainLoad);
			this.Shown += new System.EventHandler(this.OnMainShown);
			// FormClosed is raised after the form has closed and cannot cancel the close.
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			// Resize fires on every size change, including changes from code and maximize.
			// ResizeEnd fires once, after the user finishes dragging to resize or move the form.
			this.Resize += new System.EventHandler(this.OnMainResize);
			this.ResizeEnd += new System.EventHandler(this.OnMainResizeEnd);
			// HelpRequested is raised when the user presses F1 with the form or one of its
			// controls focused, if no child has already handled it.
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnMainPaint);
			this.Activated += new System.EventHandler(this.OnMainActivated);
			// ResumeLayout(false) lifts the suspension without running layout right away. The
			// inner containers are resumed first so that the form's final layout pass can cover
			// them too.
			this.rangePanel.ResumeLayout(false);
			this.framesTableLayoutPanel.ResumeLayout(false);
			this.framesContextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.secondFramePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.firstFramePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.outputFramePictureBox)).EndInit();
			this.ResumeLayout(false);
			// The form's ResumeLayout(false) followed by PerformLayout gives one explicit layout
			// pass over the whole control tree, after every child and property is in place.
			this.PerformLayout();
		}
	}
}
