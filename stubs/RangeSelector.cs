// Stand-in for the maker's framework: its range selector control. It paints a
// track, the selected range, an overlap span, range handles, a position marker
// or a round thumb, and lets the mouse drag the handles or the thumb.

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DVDVideoSoft.Controls
{
    public class RangeSelector : Control
    {
        public enum SliderType
        {
            RangeSelector,
            RangeTrackBar
        }

        public delegate void RangeFromChangedDelegate(out string rangeText);
        public delegate void RangeToChangedDelegate(out string rangeText);
        public delegate void PositionChangedDelegate();

        private enum DragTarget { None, From, To, Position }

        private Color areaBorderColor = Color.Gray;
        private int areaHeight = 9;
        private Color areaInternalColor = Color.White;
        private int areaOffset = 2;
        private bool editable = true;
        private Color intersectionColor = Color.Orange;
        private int intersectionFrom;
        private int intersectionTo;
        private int markerSize = 5;
        private int maximum = 100;
        private int minimum;
        private int position;
        private Color rangeColor = Color.FromArgb(0, 148, 255);
        private int rangeFrom;
        private int rangeTo;
        private bool showCurrentPosMarker = true;
        private bool showRangePos;
        private Color thumbColor = Color.Gray;
        private int thumbRadius = 4;
        private SliderType type = SliderType.RangeSelector;

        private string fromText;
        private string toText;
        private DragTarget dragTarget = DragTarget.None;

        public RangeSelector()
        {
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor, true);
            DoubleBuffered = true;
            Size = new Size(200, 30);
        }

        public event RangeFromChangedDelegate RangeFromChanged;
        public event RangeToChangedDelegate RangeToChanged;
        public event PositionChangedDelegate PositionChanged;

        public Color AreaBorderColor { get => areaBorderColor; set => Set(ref areaBorderColor, value); }
        public int AreaHeight { get => areaHeight; set => Set(ref areaHeight, Math.Max(1, value)); }
        public Color AreaInternalColor { get => areaInternalColor; set => Set(ref areaInternalColor, value); }
        public int AreaOffset { get => areaOffset; set => Set(ref areaOffset, Math.Max(0, value)); }
        public bool Editable { get => editable; set => Set(ref editable, value); }
        public Color IntersectionColor { get => intersectionColor; set => Set(ref intersectionColor, value); }
        public int IntersectionFrom { get => intersectionFrom; set => Set(ref intersectionFrom, value); }
        public int IntersectionTo { get => intersectionTo; set => Set(ref intersectionTo, value); }
        public int MarkerSize { get => markerSize; set => Set(ref markerSize, Math.Max(0, value)); }
        public int Maximum { get => maximum; set => Set(ref maximum, value); }
        public int Minimum { get => minimum; set => Set(ref minimum, value); }
        public Color RangeColor { get => rangeColor; set => Set(ref rangeColor, value); }
        public bool ShowCurrentPosMarker { get => showCurrentPosMarker; set => Set(ref showCurrentPosMarker, value); }
        public bool ShowRangePos { get => showRangePos; set => Set(ref showRangePos, value); }
        public Color ThumbColor { get => thumbColor; set => Set(ref thumbColor, value); }
        public int ThumbRadius { get => thumbRadius; set => Set(ref thumbRadius, Math.Max(0, value)); }
        public SliderType Type { get => type; set => Set(ref type, value); }

        /// <summary>Start of the selected range; a change raises <see cref="RangeFromChanged"/>.</summary>
        public int RangeFrom
        {
            get => rangeFrom;
            set
            {
                int clamped = Clamp(value);
                if (clamped == rangeFrom)
                    return;
                rangeFrom = clamped;
                RangeFromChangedDelegate handler = RangeFromChanged;
                if (handler != null)
                {
                    handler(out string text);
                    fromText = text;
                }
                Invalidate();
            }
        }

        /// <summary>End of the selected range; a change raises <see cref="RangeToChanged"/>.</summary>
        public int RangeTo
        {
            get => rangeTo;
            set
            {
                int clamped = Clamp(value);
                if (clamped == rangeTo)
                    return;
                rangeTo = clamped;
                RangeToChangedDelegate handler = RangeToChanged;
                if (handler != null)
                {
                    handler(out string text);
                    toText = text;
                }
                Invalidate();
            }
        }

        /// <summary>Current position; a change raises <see cref="PositionChanged"/>.</summary>
        public int Position
        {
            get => position;
            set
            {
                int clamped = Clamp(value);
                if (clamped == position)
                    return;
                position = clamped;
                PositionChanged?.Invoke();
                Invalidate();
            }
        }

        /// <summary>X = pixel x of RangeFrom, Y = pixel x of RangeTo, in client coordinates.</summary>
        public PointF GetRangePositions()
        {
            return new PointF(ValueToX(rangeFrom), ValueToX(rangeTo));
        }

        private Rectangle TrackRectangle
        {
            get
            {
                int width = Math.Max(1, ClientSize.Width - 2 * areaOffset);
                int top = (ClientSize.Height - areaHeight) / 2;
                return new Rectangle(areaOffset, top, width, areaHeight);
            }
        }

        private int Clamp(int value)
        {
            int low = Math.Min(minimum, maximum);
            int high = Math.Max(minimum, maximum);
            return Math.Max(low, Math.Min(high, value));
        }

        private float ValueToX(int value)
        {
            Rectangle track = TrackRectangle;
            if (maximum == minimum)
                return track.Left;
            double fraction = (double)(Clamp(value) - minimum) / (maximum - minimum);
            return (float)(track.Left + fraction * (track.Width - 1));
        }

        private int XToValue(int x)
        {
            Rectangle track = TrackRectangle;
            if (maximum == minimum || track.Width <= 1)
                return minimum;
            double fraction = (double)(x - track.Left) / (track.Width - 1);
            return Clamp(minimum + (int)Math.Round(fraction * (maximum - minimum)));
        }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle track = TrackRectangle;

            using (var brush = new SolidBrush(areaInternalColor))
                g.FillRectangle(brush, track);

            FillSpan(g, track, rangeFrom, rangeTo, rangeColor);
            if (intersectionTo > intersectionFrom)
                FillSpan(g, track, intersectionFrom, intersectionTo, intersectionColor);

            using (var pen = new Pen(areaBorderColor))
                g.DrawRectangle(pen, track.X, track.Y, track.Width - 1, track.Height - 1);

            if (type == SliderType.RangeTrackBar)
            {
                PaintThumb(g, track);
            }
            else
            {
                PaintHandle(g, track, rangeFrom);
                PaintHandle(g, track, rangeTo);
                if (showCurrentPosMarker)
                    PaintMarker(g, track);
                if (showRangePos)
                    PaintRangeTexts(g, track);
            }
        }

        private void FillSpan(Graphics g, Rectangle track, int from, int to, Color color)
        {
            float left = ValueToX(Math.Min(from, to));
            float right = ValueToX(Math.Max(from, to));
            using (var brush = new SolidBrush(color))
                g.FillRectangle(brush, left, track.Top, Math.Max(1f, right - left + 1), track.Height);
        }

        private Rectangle HandleRectangle(Rectangle track, int value)
        {
            int halfWidth = Math.Max(1, thumbRadius);
            int overhang = Math.Max(2, thumbRadius);
            int x = (int)Math.Round(ValueToX(value));
            return new Rectangle(x - halfWidth, track.Top - overhang, 2 * halfWidth + 1, track.Height + 2 * overhang);
        }

        private void PaintHandle(Graphics g, Rectangle track, int value)
        {
            Rectangle handle = HandleRectangle(track, value);
            using (var brush = new SolidBrush(thumbColor))
                g.FillRectangle(brush, handle);
        }

        private void PaintMarker(Graphics g, Rectangle track)
        {
            if (markerSize <= 0)
                return;
            float x = ValueToX(position);
            float tip = track.Top - 1;
            PointF[] triangle =
            {
                new PointF(x - markerSize, tip - markerSize),
                new PointF(x + markerSize, tip - markerSize),
                new PointF(x, tip)
            };
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(thumbColor))
                g.FillPolygon(brush, triangle);
            g.SmoothingMode = old;
        }

        private void PaintThumb(Graphics g, Rectangle track)
        {
            float x = ValueToX(position);
            float y = track.Top + track.Height / 2f;
            float r = Math.Max(1, thumbRadius);
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(thumbColor))
                g.FillEllipse(brush, x - r, y - r, 2 * r, 2 * r);
            g.SmoothingMode = old;
        }

        private void PaintRangeTexts(Graphics g, Rectangle track)
        {
            Rectangle fromHandle = HandleRectangle(track, rangeFrom);
            Rectangle toHandle = HandleRectangle(track, rangeTo);
            int lineHeight = Font.Height;
            // Below the handles if there is room, else above them.
            int y = fromHandle.Bottom + lineHeight <= ClientSize.Height
                ? fromHandle.Bottom
                : Math.Max(0, fromHandle.Top - lineHeight);

            using (var brush = new SolidBrush(ForeColor))
            {
                // The from-text ends at the From handle, the to-text starts at the To handle.
                if (!string.IsNullOrEmpty(fromText))
                {
                    float width = g.MeasureString(fromText, Font).Width;
                    float x = Math.Max(0, Math.Min(fromHandle.Left - width, ClientSize.Width - width));
                    g.DrawString(fromText, Font, brush, x, y);
                }
                if (!string.IsNullOrEmpty(toText))
                {
                    float width = g.MeasureString(toText, Font).Width;
                    float x = Math.Max(0, Math.Min(toHandle.Right, ClientSize.Width - width));
                    g.DrawString(toText, Font, brush, x, y);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!editable || !Enabled || e.Button != MouseButtons.Left)
                return;

            if (type == SliderType.RangeTrackBar)
            {
                dragTarget = DragTarget.Position;
                Position = XToValue(e.X);
                return;
            }

            float fromX = ValueToX(rangeFrom);
            float toX = ValueToX(rangeTo);
            float fromDistance = Math.Abs(e.X - fromX);
            float toDistance = Math.Abs(e.X - toX);
            if (fromDistance < toDistance)
                dragTarget = DragTarget.From;
            else if (toDistance < fromDistance)
                dragTarget = DragTarget.To;
            else
                dragTarget = e.X < fromX ? DragTarget.From : DragTarget.To; // handles on one spot
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragTarget == DragTarget.None || !editable || !Enabled)
                return;

            int value = XToValue(e.X);
            switch (dragTarget)
            {
                case DragTarget.Position:
                    Position = value;
                    break;
                case DragTarget.From:
                    RangeFrom = Math.Max(minimum, Math.Min(rangeTo, value));
                    break;
                case DragTarget.To:
                    RangeTo = Math.Min(maximum, Math.Max(rangeFrom, value));
                    break;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragTarget = DragTarget.None;
        }

        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            base.OnMouseCaptureChanged(e);
            if (!Capture)
                dragTarget = DragTarget.None;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            dragTarget = DragTarget.None;
            Invalidate();
        }
    }
}
