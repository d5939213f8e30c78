/*
 * Shows a borderless, fading splash window with a busy indicator and two text lines, on a thread
 * of its own so it keeps painting while the calling thread works. Show starts that thread and
 * blocks on created until SplashThread has built the SplashForm; after that, Text and Description
 * pass changes to it through Invoke. SplashThread runs the form's modal loop and sets closed when
 * it ends, which releases ShowDialog. Close asks the form to close itself on its own thread and
 * clears splashForm, so IsRunning turns false and Show can start a new splash.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
    public class Splash : Control
    {
        #region Public properties

        /// <summary>
        /// Reads and writes the running form's second label. The setter goes through Invoke, so it
        /// waits until the splash thread has applied the text. Both accessors need a splash started
        /// by Show.
        /// </summary>
        public string Description
        {
            get
            {
                return splashForm.Description;
            }
            set
            {
                splashForm.Invoke(new SetTextDelegate(splashForm.SetDescription), value);
            }
        }

        /// <summary>
        /// Milliseconds for the fade-in. It is read only when SplashThread builds the form, so a
        /// change after Show affects only the next splash. With the 50 ms show timer, 500 gives
        /// opacity steps of 0.1.
        /// </summary>
        public int FadeInTime { get; set; } = 500;

        /// <summary>
        /// True from the end of Show until Close, since Show returns only after SplashThread has
        /// assigned splashForm.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return splashForm != null;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
                // Through the Text setter, which keeps it for Show and marshals it to a running
                // splash.
                Text = message;
            }
        }

        /// <summary>
        /// The control given to the first constructor; null for a splash built at a point.
        /// </summary>
        public IWin32Window Owner
        {
            get
            {
                return parent;
            }
        }

        [Browsable(true),
        Category("Appearance"),
        DefaultValue("")]
        public override string Text
        {
            get
            {
                return splashFormText;
            }
            set
            {
                // Kept so SplashThread can copy it onto a form built later, as both constructors
                // do before any form exists.
                splashFormText = value;
                if (splashForm != null)
                {
                    // Invoke runs SetText on the splash thread and blocks until it is done, since
                    // the form's label belongs to that thread.
                    splashForm.Invoke(new SetTextDelegate(splashForm.SetText), value);
                }
            }
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Written by the splash thread and read by callers on other threads; the wait on created
        /// makes the first write land before Show returns.
        /// </summary>
        private volatile SplashForm splashForm;

        private string message;
        private readonly Control parent;
        /// <summary>
        /// Screen area the splash is centred in, filled by Show or Show(Point) before the thread
        /// starts.
        /// </summary>
        private Rectangle parentRectangle;
        private readonly Point location;
        /// <summary>
        /// Set only by the point constructor, in which case parent stays null and the form goes to
        /// location.
        /// </summary>
        private readonly bool useLocation;

        /// <summary>
        /// Signalled once per splash, after the form exists and has its text. It resets itself, so
        /// each Show waits for its own thread.
        /// </summary>
        private readonly AutoResetEvent created = new AutoResetEvent(false);
        /// <summary>
        /// Manual reset, so every caller blocked in ShowDialog is released together; SplashThread
        /// resets it at the start of each splash.
        /// </summary>
        private readonly ManualResetEvent closed = new ManualResetEvent(false);
        private string splashFormText;

        #endregion

        #region Constructors

        public Splash(Control control, string message)
        {
            this.message = message;
            parent = control;
            useLocation = false;
            // Goes through the Text setter, which only stores it here because no form is running
            // yet.
            Text = message;
        }

        public Splash(Point location, string message)
        {
            this.message = message;
            this.location = location;
            useLocation = true;
            Text = message;
        }

        #endregion

        #region Public methods

        public void Close()
        {
            if (splashForm != null)
            {
                // CloseForm posts itself to the splash thread when needed, so this can return
                // before the window is gone.
                splashForm.CloseForm();
                // Clearing the field makes IsRunning false and lets a later Show start a fresh
                // splash.
                splashForm = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Closes a running splash so its thread's modal loop ends along with this control.
            Close();
            base.Dispose(disposing);
        }

        public static Splash Show(Control parent, string message)
        {
            var splash = new Splash(parent, message);
            splash.Show();
            return splash;
        }

        public void Show()
        {
            // A second Show while a splash is running does nothing.
            if (splashForm != null) { return; }

            if (parent == null)
            {
                // Without a parent, the primary screen's working area is used, which excludes the
                // taskbar.
                parentRectangle = Screen.PrimaryScreen.WorkingArea;
            }
            else if (parent.InvokeRequired)
            {
                // Off the parent's thread, the client rectangle is taken as is: it starts at (0,
                // 0) in the parent's own coordinates, not on screen.
                parentRectangle = parent.ClientRectangle;
            }
            else
            {
                // On the parent's thread, the client area is converted to screen coordinates so
                // the splash centres over it.
                parentRectangle = parent.RectangleToScreen(parent.ClientRectangle);
            }

            var thread = new Thread(SplashThread)
            {
                Name = "Splash form thread"
            };
            thread.Start();
            // Blocks until SplashThread has set splashForm, so Text, Description and Close can
            // reach the form as soon as Show returns.
            created.WaitOne();
        }

        public void ShowDialog()
        {
            Show();
            // Blocks the caller until the splash form has closed, so Close has to come from
            // another thread.
            closed.WaitOne();
        }

        public void Show(Point point)
        {
            if (splashForm != null) { return; }
            // The point is offset by the parent's location and the parent's size is used. Without
            // a parent the point is not used, and the splash is placed as Show places it.
            if (parent != null)
            {
                // Example: a parent at (100, 50), 300 by 200, and the point (10, 20) give (110,
                // 70, 300, 200). A visible parent then centres the 264 by 104 form at (128, 118).
                parentRectangle = new Rectangle(
                    point.X + parent.Location.X,
                    point.Y + parent.Location.Y,
                    parent.Width,
                    parent.Height
                    );
            }

            var thread = new Thread(SplashThread)
            {
                Name = "Splash form thread"
            };
            thread.Start();
            created.WaitOne();
        }

        #endregion

        #region Private methods

        private delegate void CloseDelegate();
        private delegate void SetTextDelegate(string text);

        /// <summary>
        /// Runs on the splash thread: it builds the form, hands it back through created, then owns
        /// the form until its modal loop ends.
        /// </summary>
        private void SplashThread()
        {
            // Reset before the new form exists, so a ShowDialog waiting on this splash does not
            // see the previous splash's signal.
            closed.Reset();
            // A fixed location comes first. A hidden or missing parent falls back to a
            // screen-centred form.
            if (useLocation)
            {
                splashForm = new SplashForm(location, FadeInTime);
            }
            else if (parent != null && parent.Visible)
            {
                splashForm = new SplashForm(parentRectangle, FadeInTime);
            }
            else
            {
                splashForm = new SplashForm(FadeInTime);
            }
            // Copies text stored before the form existed. It is set before created, so Show
            // returns with the text already in place.
            splashForm.Text = splashFormText;
            created.Set();

            try
            {
                // ShowDialog runs the message loop on this thread and returns only when the form
                // is closed.
                splashForm.ShowDialog();
            }
            catch (NullReferenceException)
            {
            }

            // Reached after a normal end or a caught NullReferenceException, so callers waiting in
            // ShowDialog are released.
            closed.Set();
        }

        #endregion

        #region SplashForm

        /// <summary>
        /// A borderless form drawn as a rounded orange panel, holding a spinning progress indicator
        /// above a title label and a description label; timerShow fades it in.
        /// </summary>
        private class SplashForm : Form
        {
            private System.ComponentModel.IContainer components;
            private Label label1;
            private Label label2;
            private ProgressIndicator progressIndicator1;
            private TableLayoutPanel tableLayoutPanel1;
            private System.Windows.Forms.Timer timerShow;
            private readonly int fadeInTime;
            private Bitmap background;
            private readonly System.Windows.Forms.Timer updateTimer;
            private bool disposed;

            [Browsable(true),
            Description("Gets or sets a value indicating whether this is active"),
            Category("Layout"),
            DefaultValue("false")]
            public bool Active
            {
                get
                {
                    return progressIndicator1.Active;
                }
                set
                {
                    // Visibility follows the indicator's state. Turning it off also drops opacity
                    // to 0.05.
                    progressIndicator1.Active = this.Visible = value;
                    if (!value) {
                        Opacity = 0.05f;
                    }
                }
            }

            public string Description
            {
                get
                {
                    // Returns an empty string until InitializeComponent has created the label.
                    if (label2 == null)
                    {
                        return "";
                    }

                    return label2.Text;
                }
            }

            public override string Text
            {
                get
                {
                    if (label1 == null)
                    {
                        return "";
                    }
                    return label1.Text;
                }
                set
                {
                    if (label1 != null)
                    {
                        label1.Text = value;
                    }
                }
            }

            private void CopyBackground()
            {
                // Snapshot of the screen under the form, the same size as the form, taken during
                // construction. Every constructor Splash uses calls this, and Dispose releases the
                // bitmap.
                background = new Bitmap(this.Width, this.Height);
                
                // Not all Windows versions support the CopyFromScreen method.
                // (takes a screenShot)
                Graphics graphics = Graphics.FromImage(background);
                // A Win32Exception leaves the bitmap blank rather than failing construction.
                try
                {
                    graphics.CopyFromScreen(this.PointToScreen(new Point(0, 0)), new Point(0, 0), new Size(Width, Height));
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
                graphics.Dispose();
            }

            private Rectangle GetScreenRectangle()
            {
                var screen = Screen.FromControl(this);
                var point1 = new Point(0, 0);
                var point2 = new Point(0, 0);

                if (screen.Bounds.X < point1.X)
                {
                    point1.X = screen.Bounds.X;
                }

                if (screen.Bounds.Y < point1.Y)
                {
                    point1.Y = screen.Bounds.Y;
                }

                if (screen.Bounds.X + screen.Bounds.Width > point2.X)
                {
                    point2.X = screen.Bounds.X + screen.Bounds.Width;
                }

                if (screen.Bounds.Y + screen.Bounds.Height > point2.Y)
                {
                    point2.Y = screen.Bounds.Y + screen.Bounds.Height;
                }

                var size = new Size(point2.X + Math.Abs(point1.X), point2.Y + Math.Abs(point1.Y));

                return new Rectangle(point1, size);
            }

            public void SetDescription(string text)
            {
                label2.Text = text;
            }

            public void SetText(string text)
            {
                label1.Text = text;
            }

            // Constructor
            public SplashForm()
            {
                // Set double buffering style to true
                // avoids flickering when painted in a bitmap context
                // and to be drawn onto the Graphics, after all the processes are done
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);

                InitializeComponent();

                FormBorderStyle = FormBorderStyle.None;
                TopMost = false;
                // Starting at 0.99 means timerShow's first tick has nothing to fade unless a
                // constructor lowers the opacity.
                Opacity = 0.99;
                StartPosition = FormStartPosition.CenterScreen;

                // Create the update timer in the container that already holds the show timer.
                components = components ?? new System.ComponentModel.Container();
                // Repaints every 250 ms while running. It is created disabled, and only
                // OnDeactivate starts it.
                updateTimer = new System.Windows.Forms.Timer(components);
                updateTimer.Enabled = false;
                updateTimer.Interval = 250;
                updateTimer.Tick += updateTimer_Tick;
            }

            public SplashForm(Point center, int fadeInTime)
                : this()
            {
                // Manual start position, so Location is kept when the form is shown.
                this.StartPosition = FormStartPosition.Manual;
                this.fadeInTime = fadeInTime;
                // The starting opacity is one show-timer step; with 50 ms and 500 ms that is 0.1,
                // and timerShow_Tick raises it from there.
                Opacity = (double)timerShow.Interval / fadeInTime;
                // The point becomes the form's top-left corner.
                Location = center;
                CopyBackground();
            }

            public SplashForm(Rectangle parent, int fadeInTime)
                : this()
            {
                this.StartPosition = FormStartPosition.Manual;
                this.fadeInTime = fadeInTime;
                // Center the form inside the rectangle.
                var x = parent.X + (parent.Width/2) - (Width/2);
                var y = parent.Y + (parent.Height/2) - (Height/2);

                Location = new Point(x,y);
                CopyBackground();
            }

            public SplashForm(int fadeInTime)
                : this()
            {
                this.fadeInTime = fadeInTime;
                StartPosition = FormStartPosition.CenterScreen;
                CopyBackground();
            }

            public void CloseForm()
            {
                // From another thread, it re-posts itself with BeginInvoke and returns at once;
                // the real close runs on the form's thread.
                if (this.InvokeRequired)
                {
                    var closer = new CloseDelegate(CloseForm);
                    BeginInvoke(closer);
                    return;
                }
                // The handlers come off first, so no timer tick touches the form while it is being
                // torn down.
                updateTimer.Tick -= updateTimer_Tick;
                timerShow.Tick -= timerShow_Tick;
                // Dispose is posted to the form's message queue rather than called here; Close
                // then ends the modal loop in SplashThread.
                BeginInvoke(new MethodInvoker(() => Dispose(true)));
                Close();
            }

            protected override void Dispose(bool disposing)
            {
                // The flag makes repeated calls dispose components and the background only once;
                // components owns both timers.
                if (!disposed)
                {
                    if (disposing && (components != null))
                    {
                        components.Dispose();
                    }
                    background.Dispose();
                }
                disposed = true;
                base.Dispose(disposing);
            }

            private void InitializeComponent()
            {
                components = new System.ComponentModel.Container();
                progressIndicator1 = new ProgressIndicator();
                label1 = new Label();
                label2 = new Label();
                tableLayoutPanel1 = new TableLayoutPanel();
                timerShow = new System.Windows.Forms.Timer(components);
                tableLayoutPanel1.SuspendLayout();
                SuspendLayout();
                // 
                // progressIndicator1
                // 

                progressIndicator1.Active = true;
                progressIndicator1.Anchor = AnchorStyles.Bottom;

                progressIndicator1.Parent = tableLayoutPanel1;
                progressIndicator1.ForeColor = System.Drawing.Color.White;
                progressIndicator1.BackColor = Color.Transparent;
                progressIndicator1.InnerCircleRadius = 18;
                progressIndicator1.Name = "progressIndicator1";
                progressIndicator1.NumberSpoke = 15;
                progressIndicator1.OuterCircleRadius = 22;
                progressIndicator1.SpokeThickness = 5;
                progressIndicator1.Margin = new Padding(4);
                progressIndicator1.Size = new Size(55, 55);
                progressIndicator1.Location = new Point(98, 2);
                // 
                // label1
                // 
                label1.Name = "label1";
                label1.Parent = tableLayoutPanel1;
                label1.RequiredIndicatorAlign = ContentAlignment.TopRight;
                label1.Text = "";
                label1.Font = Fonts.Header2;
                label1.Anchor = AnchorStyles.Top;
                label1.AutoSize = true;
                label1.Margin = new Padding(2, 2, 2, 2);
                label1.Location = new Point(101, 54);

                label2.Name = "label2";
                label2.Parent = tableLayoutPanel1;
                label2.RequiredIndicatorAlign = ContentAlignment.TopRight;
                label2.Text = "";
                label2.Font = Fonts.Labels;
                label2.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
                label2.Anchor = AnchorStyles.Top;
                label2.AutoSize = true;
                label2.Margin = new Padding(2, 2, 2, 6);
                label2.Location = new Point(101, 54);

                tableLayoutPanel1.ColumnCount = 1;
                tableLayoutPanel1.RowCount = 3;
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tableLayoutPanel1.Controls.Add(progressIndicator1, 0, 0);
                tableLayoutPanel1.Dock = DockStyle.Fill;
                tableLayoutPanel1.Parent = this;
                tableLayoutPanel1.Controls.Add(label1, 0, 1);
                tableLayoutPanel1.Controls.Add(label2, 0, 2);
                tableLayoutPanel1.Name = "tableLayoutPanel1";
                // 
                // timerShow
                // 
                timerShow.Enabled = true;
                timerShow.Interval = 50;
                timerShow.Tick += timerShow_Tick;
                // 
                // SplashForm
                // 
                AutoScaleMode = AutoScaleMode.Inherit;
                StartPosition = FormStartPosition.Manual;
                ClientSize = new System.Drawing.Size(264, 104);
                Controls.Add(tableLayoutPanel1);
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                Name = "SplashForm";
                tableLayoutPanel1.ResumeLayout(false);
                tableLayoutPanel1.PerformLayout();
                ResumeLayout(false);
            }

            private void updateTimer_Tick(object sender, EventArgs e)
            {
                updateTimer.Enabled = false;

                // Each tick invalidates the form, so OnPaintBackground copies the screen under it
                // again.
                Invalidate();

                updateTimer.Enabled = true;
            }

            private void timerShow_Tick(object sender, EventArgs e)
            {
                // Disabled first and re-enabled only while more fade is needed, so the timer stops
                // itself once the form is opaque.
                timerShow.Enabled = false;

                if (Opacity < 0.98)
                {
                    // Example: at 500 ms each tick adds 0.1, so starting from 0.1 it takes about
                    // nine ticks, some 450 ms, to pass 0.98.
                    Opacity += (double)timerShow.Interval / fadeInTime;
                    timerShow.Enabled = true;
                }
                else
                {
                    // Held at 0.99, the same value the default constructor starts with.
                    Opacity = 0.99;
                }
            }

            protected override void WndProc(ref Message m)
            {
                // Answering every hit test as caption lets the user drag the borderless form by
                // any point on it.
                if (m.Msg == 0x84) // Trap WM_NCHITTEST
                    m.Result = (IntPtr)0x2; // HTCAPTION
                else
                    base.WndProc(ref m);
            }

            protected override void OnDeactivate(EventArgs e)
            {
                base.OnDeactivate(e);

                // Both branches start the update timer, so the form keeps repainting while another
                // window is active.
                if (!updateTimer.Enabled)
                {
                    updateTimer.Start();
                }
                else
                {
                    updateTimer.Start();
                }
            }

            protected override void OnActivated(EventArgs e)
            {
                base.OnActivated(e);

                // Both branches leave the timer stopped; one Invalidate then redraws the now
                // active form.
                if (updateTimer.Enabled)
                {
                    updateTimer.Enabled = false;
                }
                else
                {
                    updateTimer.Stop();
                }

                Invalidate();
            }

            protected override void OnPaintBackground(PaintEventArgs e)
            {
                // Cleared to white first, so a failed screen copy leaves a white background.
                e.Graphics.Clear(Color.White);
                try
                {
                    // Paints the current screen pixels at the form's position under the rounded
                    // shape that OnPaint draws.
                    e.Graphics.CopyFromScreen(this.PointToScreen(new Point(0, 0)), new Point(0, 0), new Size(Width, Height));
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                var g = e.Graphics;

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // Example: the 264 by 104 client area inset by 5 gives (5, 5, 254, 94), and the
                // shadow is that rectangle moved to (9, 9).
                var rectangle = ClientRectangle;
                rectangle.Inflate(-5, -5);

                // Draw some shadow
                var rectangleShadow = rectangle; rectangleShadow.Offset(4, 4);
                Shapes.DrawRectangle(g, rectangleShadow, Corners.All, 10, Color.FromArgb(30, Color.Black));
                
                // Draw the background of the control
                var innerRectangle = rectangleShadow; innerRectangle.Offset(-4, -4);
                Shapes.DrawGradientRectangle(g, innerRectangle, 10, Color.FromArgb(255, Color.Orange), Color.FromArgb(255, Color.DarkOrange), 90);

                // Paint over the upper half of the control
                var ovalRectangle = (RectangleF)innerRectangle;
                // The gloss covers the top 60 percent, 56.4 of 94 pixels in the example, with only
                // its top corners rounded.
                ovalRectangle.Height *= 0.6f;
                Shapes.DrawGradientRectangle(g, ovalRectangle, Corners.TopRight | Corners.TopLeft, 10, Color.Transparent, Color.FromArgb(60, Color.White), 90);
            }
        }

        #endregion
    }
}
