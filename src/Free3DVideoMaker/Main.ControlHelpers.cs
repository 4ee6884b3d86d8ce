/*
 * Gives code that holds WinForms objects only as object a set of static helpers, each of which
 * casts its first argument to a concrete WinForms or ComponentModel type and then sets one
 * property, subscribes one handler or calls one method on it. No helper keeps any state, and every
 * call acts directly on the object passed in. A wrong runtime type makes the cast throw
 * InvalidCastException, and a null target makes the member access throw NullReferenceException.
 * Handler arguments are cast to the exact delegate type the event expects, so a mismatched
 * delegate fails at the cast rather than at subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.Controls;
using DVDVideoSoft.Resources;
using DVDVideoSoft.DialogForms;
using System.Net.NetworkInformation;
using DVDVideoSoft.Utils;

namespace Free3DVideoMaker
{
    public partial class Main : DvsMain
    {
        /// <summary>
        /// The name is cast to string, so a null name is accepted and assigned, while any
        /// non-string object throws at the cast.
        /// </summary>
        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        /// <summary>
        /// Handlers are added with +=, so passing the same delegate twice makes it run twice per
        /// click.
        /// </summary>
        internal static void AddToolStripItemClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        /// <summary>
        /// The cast requires a ToolStripMenuItem rather than any ToolStripItem, because CheckState
        /// is declared on the menu item type.
        /// </summary>
        internal static void SetToolStripMenuItemCheckState(object item, CheckState state)
        {
            ((ToolStripMenuItem)item).CheckState = state;
        }

        internal static void SetPictureBoxTabStop(object pictureBox, bool tabStop)
        {
            ((PictureBox)pictureBox).TabStop = tabStop;
        }

        /// <summary>
        /// When this is false, calling ReportProgress on the worker throws
        /// InvalidOperationException instead of raising ProgressChanged.
        /// </summary>
        internal static void SetWorkerReportsProgress(object worker, bool value)
        {
            ((BackgroundWorker)worker).WorkerReportsProgress = value;
        }

        /// <summary>
        /// When this is false, calling CancelAsync on the worker throws InvalidOperationException.
        /// </summary>
        internal static void SetWorkerSupportsCancellation(object worker, bool value)
        {
            ((BackgroundWorker)worker).WorkerSupportsCancellation = value;
        }

        /// <summary>
        /// DoWork handlers run on a thread-pool thread after RunWorkerAsync is called, so they must
        /// not touch controls directly.
        /// </summary>
        internal static void AddDoWorkHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
        }

        /// <summary>
        /// ProgressChanged and RunWorkerCompleted are raised through the synchronization context
        /// captured when the worker started, which is the UI thread when it is started from a form.
        /// </summary>
        internal static void AddProgressChangedHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).ProgressChanged += (ProgressChangedEventHandler)handler;
        }

        internal static void AddRunWorkerCompletedHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
        }

        /// <summary>
        /// FileOk passes a CancelEventArgs, and a handler that sets Cancel to true keeps the dialog
        /// open.
        /// </summary>
        internal static void AddFileOkHandler(object dialog, object handler)
        {
            ((FileDialog)dialog).FileOk += (CancelEventHandler)handler;
        }

        internal static void AddCheckedChangedHandler(object checkBox, object handler)
        {
            ((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;
        }

        internal static Color GetYellowColor()
        {
            return Color.Yellow;
        }

        internal static Color GetDimGrayColor()
        {
            return Color.DimGray;
        }

        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        /// <summary>
        /// Returns the control's own child collection typed as object, so changes made through it
        /// affect the control and it can be passed to GetItemCount.
        /// </summary>
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetFormSizeGripStyle(object form, SizeGripStyle style)
        {
            ((Form)form).SizeGripStyle = style;
        }

        internal static void AddFormActivatedHandler(object form, object handler)
        {
            ((Form)form).Activated += (EventHandler)handler;
        }

        internal static void AddFormDeactivateHandler(object form, object handler)
        {
            ((Form)form).Deactivate += (EventHandler)handler;
        }

        internal static void AddFormClosedHandler(object form, object handler)
        {
            ((Form)form).FormClosed += (FormClosedEventHandler)handler;
        }

        internal static void AddFormLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        internal static void AddClientSizeChangedHandler(object control, object handler)
        {
            ((Control)control).ClientSizeChanged += (EventHandler)handler;
        }

        internal static void AddHelpRequestedHandler(object control, object handler)
        {
            ((Control)control).HelpRequested += (HelpEventHandler)handler;
        }

        internal static void AddPaintHandler(object control, object handler)
        {
            ((Control)control).Paint += (PaintEventHandler)handler;
        }

        internal static void AddMoveHandler(object control, object handler)
        {
            ((Control)control).Move += (EventHandler)handler;
        }

        /// <summary>
        /// Passes performLayout straight through: true also runs any layout requested since
        /// SuspendLayout, while false only lifts the suspension.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Works for any component implementing ISupportInitialize and closes the BeginInit batch
        /// begun on it.
        /// </summary>
        internal static void FinishInitialization(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Calls ResumeLayout with the given flag, the same call ResumeControlLayout makes.
        /// </summary>
        internal static void ResumeControlLayoutFlag(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Forces an immediate layout pass even when no layout request is pending.
        /// </summary>
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        /// <summary>
        /// Accepts any IDisposable, not only controls, and the object must not be used after this
        /// call.
        /// </summary>
        internal static void DisposeComponent(object component)
        {
            ((IDisposable)component).Dispose();
        }

        internal static int GetItemCount(object collection)
        {
            // Counts through the non-generic ICollection interface, so a control collection from
            // GetControls works here.
            return ((System.Collections.ICollection)collection).Count;
        }

        /// <summary>
        /// Blocks until the form closes and returns its DialogResult, and a null owner is passed on
        /// to ShowDialog unchanged.
        /// </summary>
        internal static DialogResult ShowFormDialog(object form, object owner)
        {
            return ((Form)form).ShowDialog((IWin32Window)owner);
        }

        internal static void SetToolTipIsBalloon(object toolTip, bool value)
        {
            ((ToolTip)toolTip).IsBalloon = value;
        }

        internal static void SetToolTipUseFading(object toolTip, bool value)
        {
            ((ToolTip)toolTip).UseFading = value;
        }

        internal static void SetToolTipShowAlways(object toolTip, bool value)
        {
            ((ToolTip)toolTip).ShowAlways = value;
        }

        /// <summary>
        /// Shows the text at x, y relative to the control for the duration in milliseconds.
        /// </summary>
        internal static void ShowToolTip(object toolTip, object text, object control, int x, int y, int duration)
        {
            ((ToolTip)toolTip).Show((string)text, (IWin32Window)control, x, y, duration);
        }
    }
}
