/*
 * Draws a ring of circles around the control's center that spins by repainting at successive
 * angles, with optional percentage or text in the middle. The frame is the single counter _value:
 * a background thread created by Start advances it and posts repaints to the UI thread, and Stop
 * resets it. OnPaint turns _value into a rotation angle and gives each circle its transparency.
 * Properties clamp or validate their input and repaint, and the control keeps itself square on
 * every resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System.Threading;

namespace commComponents
{
    public class ProgressIndicator : Control
    {

        #region Private Declarations

        /// <summary>
        /// Current frame, from 1 to _numberOfCircles; OnPaint multiplies it into the ring's
        /// rotation, and Stop sets it back to 1.
        /// </summary>
        private int _value = 1;
        /// <summary>
        /// Frame delay in milliseconds, kept between 10 and 400 by AnimationSpeed.
        /// </summary>
        private int _interval = 100;
        private Color _circleColor = Color.FromArgb(20, 20, 20);
        /// <summary>
        /// While stopped, every circle is drawn with the same faint alpha of 31 instead of the
        /// fading tail.
        /// </summary>
        private bool _stopped = true;
        private bool _autoStart;
        private float _circleSize = 1.0f;
        private int _numberOfCircles = 8;
        /// <summary>
        /// Circles numbered 1 up to this count fade from faint to opaque; any circles beyond it get
        /// alpha 0 and vanish.
        /// </summary>
        private int _numberOfVisibleCircles = 8;
        private RotationType _rotation = RotationType.Clockwise;
        private float _percentage;
        private bool _showPercentage;
        private bool _showText;
        private System.Windows.Forms.Timer timerAnimation;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bit flags kept in step with _showText and _showPercentage by the three properties that
        /// set them.
        /// </summary>
        private TextDisplayModes _textDisplay = TextDisplayModes.None;
        private Thread _animationThread;

        #endregion

        #region Constructor

        /// <summary>
        /// Double buffering with user painting suits the frequent repaints, and ResizeRedraw
        /// repaints on every size change.
        /// </summary>
        public ProgressIndicator()
            : base()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            if (this.AutoStart)
            {
                timerAnimation.Start();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the base color for the circles.
        /// </summary>
        [DefaultValue(typeof(Color), "20, 20, 20")]
        [Description("Gets or sets the base color for the circles.")]
        [Category("Appearance")]
        public Color CircleColor
        {
            get { return _circleColor; }
            set
            {
                _circleColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the animation should start automatically.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets a value indicating if the animation should start automatically.")]
        [Category("Behavior")]
        public bool AutoStart
        {
            get { return _autoStart; }
            // At run time, setting true aborts any running animation thread and starts a new one;
            // in the designer, or when set to false, it stops the animation and resets the frame.
            set
            {
                _autoStart = value;

                if (_autoStart && !DesignMode)
                {
                    this.Start();
                }
                else
                {
                    this.Stop();
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale for the circles raging from 0.1 to 1.0.
        /// </summary>
        [DefaultValue(1.0f)]
        [Description("Gets or sets the scale for the circles raging from 0.1 to 1.0.")]
        [Category("Appearance")]
        public float CircleSize
        {
            get { return _circleSize; }
            // Example: -2 or 0 becomes 0.1, 1.5 becomes 1.0 and 0.5 stays; positive values under
            // 0.1, such as 0.05, are kept as given.
            set
            {
                if (value <= 0)
                {
                    _circleSize = 0.1f;
                }
                else
                {
                    _circleSize = value > 1.0f ? 1.0f : value;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the animation speed.
        /// </summary>
        [DefaultValue(75)]
        [Description("Gets or sets the animation speed.")]
        [Category("Behavior")]
        public int AnimationSpeed
        {
            // Speed and interval are linked by interval = 400 - 4 × speed: speed 75 gives 100 ms
            // and speed 0 gives 400 ms. Integer division and clamping can change the value read
            // back; setting 100 stores the 10 ms floor and reads back 97.
            get
            {
                return (400 - _interval) / 4;
            }
            set
            {
                // checked makes a huge value such as int.MaxValue throw OverflowException instead
                // of wrapping into the allowed range.
                int result = checked(400 - (4 * value));
                if (result < 10)
                {
                    _interval = 10;
                }
                else
                {
                    _interval = result > 400 ? 400 : result;
                }
                // The timer receives the clamped interval too; the animation thread itself sleeps
                // on _interval.
                timerAnimation.Interval = _interval;
            }
        }

        /// <summary>
        /// Gets or sets the number of circles used in the animation.
        /// </summary>
        [DefaultValue(8)]
        [Description("Gets or sets the number of circles used in the animation.")]
        [Category("Behavior")]
        public int NumberOfCircles
        {
            get { return _numberOfCircles; }
            // Lowering this below _numberOfVisibleCircles is accepted without adjusting it,
            // because the visible count is validated only when it is set itself.
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("value", "Number of circles must be a positive integer.");
                }
                _numberOfCircles = value;
                Invalidate();
            }

        }

        /// <summary>
        /// Gets or sets the number of circles used in the animation.
        /// </summary>
        [DefaultValue(8)]
        [Description("Gets or sets the number of circles used in the animation.")]
        [Category("Behavior")]
        public int NumberOfVisibleCircles
        {
            get { return _numberOfVisibleCircles; }
            // Validated against the current total, so when raising both counts, set
            // NumberOfCircles first.
            set
            {
                if (value <= 0
                    || value > _numberOfCircles)
                {
                    throw new ArgumentOutOfRangeException("value", "Number of circles must be a positive integer and less than or equal to the number of circles.");
                }
                _numberOfVisibleCircles = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the rotation should be clockwise or counter-clockwise.
        /// </summary>
        [DefaultValue(RotationType.Clockwise)]
        [Description("Gets or sets a value indicating if the rotation should be clockwise or counter-clockwise.")]
        [Category("Behavior")]
        public RotationType Rotation
        {
            get { return _rotation; }
            // The value is cast to int and multiplied into every rotation angle in OnPaint;
            // without an Invalidate here, it takes effect on the next repaint.
            set
            {
                _rotation = value;
            }
        }

        /// <summary>
        /// Gets or sets the percentage to show on the control.
        /// </summary>
        [DefaultValue(0)]
        [Description("Gets or sets the percentage to show on the control.")]
        [Category("Appearance")]
        public float Percentage
        {
            get { return _percentage; }
            // Values outside 0 to 100 throw rather than being clamped.
            set
            {
                if (value < 0 || value > 100)
                {
                    throw new ArgumentOutOfRangeException("value", "Percentage must be a positive integer between 0 and 100.");
                }
                _percentage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the percentage value should be shown.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets a value indicating if the percentage value should be shown.")]
        [Category("Behavior")]
        public bool ShowPercentage
        {
            get { return _showPercentage; }
            set
            {
                _showPercentage = value;
                // Updating the Percentage flag as well keeps TextDisplay reporting the same
                // setting.
                _textDisplay = _showPercentage ?
                    (_textDisplay | TextDisplayModes.Percentage) :
                    (_textDisplay & ~TextDisplayModes.Percentage);

                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the control text should be shown.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets a value indicating if the control text should be shown.")]
        [Category("Behavior")]
        public bool ShowText
        {
            get { return _showText; }
            set
            {
                _showText = value;
                _textDisplay = _showText ?
                    (_textDisplay | TextDisplayModes.Text) :
                    (_textDisplay & ~TextDisplayModes.Text);

                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the property that will be shown in the control.
        /// </summary>
        [DefaultValue(TextDisplayModes.None)]
        [Description("Gets or sets the property that will be shown in the control.")]
        [Category("Appearance")]
        public TextDisplayModes TextDisplay
        {
            get { return _textDisplay; }
            set
            {
                _textDisplay = value;
                // Recomputing both booleans from the flags keeps TextDisplay and the
                // ShowText/ShowPercentage pair interchangeable.
                _showText = (_textDisplay & TextDisplayModes.Text) == TextDisplayModes.Text;
                _showPercentage = (_textDisplay & TextDisplayModes.Percentage) == TextDisplayModes.Percentage;
                Invalidate();
            }
        }

        #endregion

        #region Public Declarations

        /// <summary>
        /// Starts the animation.
        /// </summary>
        public void Start()
        {
            // _stopped is cleared first so that later repaints use the fading alpha; a new Thread
            // is created because a Thread object can be started only once.
            _stopped = false;
            if (_animationThread != null && _animationThread.IsAlive)
            {
                _animationThread.Abort();
            }
            InitializeAnimationThread();
            _animationThread.Start();
        }

        /// <summary>
        /// Stops the animation.
        /// </summary>
        public void Stop()
        {
            if (_animationThread != null && _animationThread.IsAlive)
            {
                _animationThread.Abort();
            }
            // Resetting the frame and repainting shows the ring at its first position in the
            // uniform stopped color.
            _value = 1;
            _stopped = true;
            this.Invalidate();
        }

        #endregion

        #region Protected declarations

        protected override void OnPaint(PaintEventArgs e)
        {
            // Each circle takes 360 / _numberOfCircles degrees, 45 for 8 circles. The ring is
            // first turned by 45 × _value × rotation; then each circle is drawn at the same spot
            // and the drawing is rotated one section further.
            float sectionSize = 360f / _numberOfCircles;
            GraphicsState gs = e.Graphics.Save();
            e.Graphics.TranslateTransform(this.Width / 2f, this.Height / 2f);
            e.Graphics.RotateTransform(sectionSize * _value * (int)_rotation);
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            for (int i = 1; i <= _numberOfCircles; i++)
            {
                // Alpha grows with the circle index. With 8 visible circles, circle 1 gets 31 and
                // circle 8 gets 255. With 4 visible out of 8, circles 5 to 8 exceed 255 and get 0.
                int alpha = ((float)255 * ((float)i / (float)_numberOfVisibleCircles)) > (float)255 ? 0 : (int)((float)255 * ((float)i / (float)_numberOfVisibleCircles));
                using (SolidBrush b = new SolidBrush(Color.FromArgb(_stopped ? 31 : alpha, _circleColor)))
                {
                    // Diameter is Width × CircleSize / 4.5. Example: Width 90 and CircleSize 0.5
                    // give a diameter of 10, an offset of 20 - 10 = 10, and x = 10 + 10 = 20, so
                    // smaller circles sit farther out from the center.
                    float size = 4.5f / _circleSize;
                    float circleSize = this.Width / size;
                    float offset = ((this.Width / 4.5f) - circleSize);
                    float x = (this.Width / 9f + offset);
                    float y = (this.Height / 9f + offset);
                    e.Graphics.FillEllipse(b, x, y, circleSize, circleSize);
                    e.Graphics.RotateTransform(sectionSize * (int)_rotation);
                }

            }
            // Restoring the saved state undoes the translation and rotations, so the text is drawn
            // upright in control coordinates.
            e.Graphics.Restore(gs);
            string drawText = GetDrawText();
            if (!String.IsNullOrEmpty(drawText))
            {
                SizeF stringSize = e.Graphics.MeasureString(drawText, this.Font);
                // Centers the measured text on the control.
                float x = (this.Width / 2f) - (stringSize.Width / 2);
                float y = (this.Height / 2f) - (stringSize.Height / 2);

                StringFormat format = new StringFormat();
                RectangleF rect = new RectangleF(x, y, stringSize.Width, stringSize.Height);
                using (SolidBrush brush = new SolidBrush(ForeColor))
                {
                    e.Graphics.DrawString(drawText, this.Font, brush, rect, format);
                }
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Setting Size in SetNewSize raises these handlers again, but on that pass width and
        /// height are already equal, so nothing changes.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.SetNewSize();
            base.OnResize(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            this.SetNewSize();
            base.OnSizeChanged(e);
        }

        #endregion

        #region Private Declarations

        private string GetDrawText()
        {
            // Example: 42.5 gives "42.5 %" and 42 gives "42 %"; the decimal separator follows the
            // current culture.
            string percentageText = string.Format(CultureInfo.CurrentCulture, "{0:0.##} %", _percentage);

            if (_showText && _showPercentage)
            {
                // With both shown, the percentage is on the first line and the control's Text on
                // the second.
                return string.Format("{0}{1}{2}", percentageText, Environment.NewLine, this.Text);
            }
            if (_showText)
            {
                return this.Text;
            }
            if (_showPercentage)
            {
                return percentageText;
            }

            return string.Empty;
        }

        private void SetNewSize()
        {
            // The larger side wins: resizing to 40 × 100 makes the control 100 × 100, so shrinking
            // it requires reducing both sides.
            int h = Math.Max(this.Width, this.Height);
            this.Size = new System.Drawing.Size(h, h);
        }

        private void IncreaseValue()
        {
            // Cycles 1, 2, … up to _numberOfCircles, then back to 1; a value left above a reduced
            // circle count also falls back to 1.
            if (_value + 1 <= _numberOfCircles)
            {
                _value = _value + 1;
            }
            else
            {
                _value = 1;
            }
        }

        private void timerAnimation_Tick(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                IncreaseValue();
                this.Invalidate();
            }
        }

        private void InitializeAnimationThread()
        {
            // As a background thread, it does not keep the application alive; the name identifies
            // it in a debugger's thread list.
            _animationThread = new Thread(AnimationThreadStartCallback);
            _animationThread.IsBackground = true;
            _animationThread.Name = "Progress Indicator Animation Thread";
        }

        /// <summary>
        /// Loops until aborted or until BeginInvoke throws. It advances _value off the UI thread
        /// and posts only Invalidate to the UI thread, which then repaints the new frame. Before a
        /// handle exists, the frame still advances but nothing is posted.
        /// </summary>
        private void AnimationThreadStartCallback()
        {
            while (true)
            {
                IncreaseValue();
                try
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        this.BeginInvoke(new MethodInvoker(delegate
                        {
                            Invalidate();
                        }));
                    }
                }
                catch
                {
                    break;
                }
                // _interval is read again on every pass, so an AnimationSpeed change applies
                // without restarting the thread.
                Thread.Sleep(_interval);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerAnimation = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
