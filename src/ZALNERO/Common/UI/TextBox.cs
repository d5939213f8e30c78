/*
 * Wraps a borderless System.Windows.Forms.TextBox (textBox1) inside a UserControl that paints its
 * own rounded box, drop shadow and border around it. Most events, properties and methods pass
 * straight through to textBox1, so editing state lives in the inner box while the outer control
 * owns layout and painting. The two GraphicsPath fields are rebuilt by CalcRectangles whenever the
 * size, font or single-line mode changes, and OnPaint draws them. In single-line mode the outer
 * height is derived from the inner box plus padding, and only the width can be set from outside.
 * ValidateInput checks the current Text against the RegularExpression pattern on demand.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ZALNERO.Common.UI.Design;
using System.Text.RegularExpressions;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// Composite control: the outer UserControl takes focus from the tab order and does all
	/// drawing, while textBox1 does the editing. Every forwarding member reads textBox1, so the
	/// constructor must run InitializeComponent before any of them is used. The control is exposed
	/// to COM with an auto-dispatch interface, and TextBoxDesigner supplies its designer.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[Designer(typeof(TextBoxDesigner))]
	[DefaultProperty("Text")]
	[DefaultEvent("TextChanged")]
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.TextBox.bmp")]
	public class TextBox : UserControl
	{
		/// <summary>
		/// Values are not contiguous: White is 4, so casting 2 or 3 to this enum gives a value with
		/// no named member.
		/// </summary>
		public enum PaintTypes
		{
			Auto = 0,
			Black = 1,
			White = 4
		}
		#region Events
		/// <summary/>
		[Category("Property Changed"), Browsable(true)]
		[Description("Occurs when the value of the System.Windows.Forms.TextBox.TextAlign property has changed")]
		new public event EventHandler TextAlignChanged
		{
			// Handlers are attached to textBox1 rather than to this control, so the sender they
			// receive is the inner System.Windows.Forms.TextBox. The same holds for every event
			// below that forwards to textBox1; only AutoSizeChanged, BackgroundImageChanged,
			// BackgroundImageLayoutChanged and PaddingChanged stay on the base control.
			add { textBox1.TextAlignChanged += value; }
			remove { textBox1.TextAlignChanged -= value; }
		}
		/// <summary/>
		[Category("Property Changed"), Browsable(true)]
		[Description("Occurs when the value of the System.Windows.Forms.TextBoxBase.AcceptsTab property has changed")]
		new public event EventHandler AcceptsTabChanged
		{ add { textBox1.AcceptsTabChanged += value; } remove { textBox1.AcceptsTabChanged -= value; } }
		/// <summary/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		new public event EventHandler AutoSizeChanged
		{ add { base.AutoSizeChanged += value; } remove { base.AutoSizeChanged -= value; } }
		/// <summary/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		new public event EventHandler BackgroundImageChanged
		{ add { base.BackgroundImageChanged += value; } remove { base.BackgroundImageChanged -= value; } }
		/// <summary/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		new public event EventHandler BackgroundImageLayoutChanged
		{ add { base.BackgroundImageLayoutChanged += value; } remove { base.BackgroundImageLayoutChanged -= value; } }
		/// <summary/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		new public event EventHandler BorderStyleChanged
		{ add { textBox1.BorderStyleChanged += value; } remove { textBox1.BorderStyleChanged -= value; } }
		/// <summary/>
		[Category("Action"), Browsable(true)]
		[Description("Occurs when the text box is clicked."), EditorBrowsable(EditorBrowsableState.Always)]
		new public event EventHandler Click
		{ add { textBox1.Click += value; } remove { textBox1.Click -= value; } }
		/// <summary/>
		[Category("Property Changed"), Browsable(true)]
		[Description("Occurs when the value of the System.Windows.Forms.TextBoxBase.HideSelection property has changed.")]
		new public event EventHandler HideSelectionChanged
		{ add { textBox1.HideSelectionChanged += value; } remove { textBox1.HideSelectionChanged -= value; } }
		/// <summary/>
		[Category("Property Changed"), Browsable(true)]
		[Description("Occurs when the value of the System.Windows.Forms.TextBoxBase.Modified property has changed.")]
		new public event EventHandler ModifiedChanged
		{ add { textBox1.ModifiedChanged += value; } remove { textBox1.ModifiedChanged -= value; } }
		/// <summary/>
		[Category("Action"), Browsable(true)]
		[Description("Occurs when the control is clicked by the mouse."), EditorBrowsable(EditorBrowsableState.Always)]
		new public event MouseEventHandler MouseClick
		{ add { textBox1.MouseClick += value; } remove { textBox1.MouseClick -= value; } }
		/// <summary/>
		[Category("Property Changed"), Browsable(true)]
		[Description("Occurs when the value of the System.Windows.Forms.TextBoxBase.Multiline property has changed.")]
		new public event EventHandler MultilineChanged
		{ add { textBox1.MultilineChanged += value; } remove { textBox1.MultilineChanged -= value; } }
		/// <summary/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public event EventHandler PaddingChanged
		{ add { base.PaddingChanged += value; } remove { base.PaddingChanged -= value; } }
		/// <summary/>
		[Category("Property Changed"), Browsable(true)]
		[Description("Occurs when the value of the System.Windows.Forms.TextBoxBase.ReadOnly property has changed.")]
		new public event EventHandler ReadOnlyChanged
		{ add { textBox1.ReadOnlyChanged += value; } remove { textBox1.ReadOnlyChanged -= value; } }
		/// <summary/>
		[Category("Property Changed"), Browsable(true)]
		[Description("Occurs when the value of the ZALNERO.Common.UI.TextBox.Text property has changed.")]
		new public event EventHandler TextChanged
		{ add { textBox1.TextChanged += value; } remove { textBox1.TextChanged -= value; } }
		/// <summary/>
		[Category("Key"), Browsable(true)]
		[Description("Occurs when a key is first pressed.")]
		new public event KeyEventHandler KeyDown
		{ add { textBox1.KeyDown += value; } remove { textBox1.KeyDown -= value; } }
		/// <summary/>
		[Browsable(true)]
		new public event EventHandler GotFocus
		{ add { textBox1.GotFocus += value; } remove { textBox1.GotFocus -= value; } }
		/// <summary/>
		[Browsable(true)]
		new public event EventHandler LostFocus
		{ add { textBox1.LostFocus += value; } remove { textBox1.LostFocus -= value; } }
		#endregion


		#region Override visibility

		/// <summary/>
		[Category("Layout"), Browsable(false), DefaultValue(AutoSizeMode.GrowAndShrink)]
		[Description("Gets or sets how the control will resize itself.")]
		new public AutoSizeMode AutoSizeMode { get { return base.AutoSizeMode; } set { base.AutoSizeMode = value; } }
		/// <summary/>
		[Category("Layout"), Browsable(false), DefaultValue(true)]
		[Description("Gets or sets a value indicating whether [auto size].")]
		new public bool AutoSize { get { return base.AutoSize; } set { base.AutoSize = value; } }
		/// <summary/>
		[Category("Layout"), Browsable(true)]
		[Description("Gets or sets the height and width of the control.")]
		new public Size Size
		{
			// Returns the outer control's size, which includes the 4 px side and 6 px top and
			// bottom padding around textBox1.
			get { return base.Size; }
			// In single-line mode only the width is taken. For example, setting Size to (200, 50)
			// while Multiline is false sets Width to 200 and leaves the height the Font or
			// Multiline setter computed. In multiline mode both dimensions are applied.
			set
			{
				// When in singleLine mode, the Size cannot be modified by the user,
				// only by the TextBox containing the caption.
				if (Multiline) base.Size = value;
				else Width = value.Width;
			}
		}
		/// <summary/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public int Height { get { return base.Height; } set { base.Height = value; } }
		/// <summary/>
		[Browsable(true), DefaultValue(true)]
		[Category("Behavior"), Description("Gets or sets a value indicating whether the user can give the focus to this control using the TAB key.")]
		new public bool TabStop { get { return base.TabStop; } set { base.TabStop = value; } }

		#endregion

		#region TextBox Properties

		/// <summary/>
		[Category("Behavior"), Browsable(true), DefaultValue(false),
		Description("Gets or sets a value indicating whether pressing ENTER in a multiline System.Windows.Forms.TextBox control creates a new line of text in the control or activates the default button for the form.")]
		public bool AcceptsReturn { get { return textBox1.AcceptsReturn; } set { textBox1.AcceptsReturn = value; } }

		/// <summary/>
		[Category("Misc"), Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		[Localizable(true)]
		[Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("Gets or sets a custom System.Collections.Specialized.StringCollection to use when the System.Windows.Forms.TextBox.AutoCompleteSource property is set to CustomSource.")]
		public AutoCompleteStringCollection AutoCompleteCustomSource { get { return textBox1.AutoCompleteCustomSource; } set { textBox1.AutoCompleteCustomSource = value; } }

		/// <summary/>
		[Category("Misc"), Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Gets or sets an option that controls how automatic completion works for the System.Windows.Forms.TextBox.")]
		public AutoCompleteMode AutoCompleteMode { get { return textBox1.AutoCompleteMode; } set { textBox1.AutoCompleteMode = value; } }
		/// <summary/>
		[Category("Misc"), Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Gets or sets a value specifying the source of complete strings used for automatic completion.")]
		public AutoCompleteSource AutoCompleteSource { get { return textBox1.AutoCompleteSource; } set { textBox1.AutoCompleteSource = value; } }

		/// <summary/>
		[DefaultValue(CharacterCasing.Normal), Browsable(true)]
		[Category("Behavior"), Description("Gets or sets whether the System.Windows.Forms.TextBox control modifies the case of characters as they are typed.")]
		public CharacterCasing CharacterCasing { get { return textBox1.CharacterCasing; } set { textBox1.CharacterCasing = value; } }

		/// <summary/>
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue('\0')]
		[Localizable(true)]
		[Category("Behavior")]
		public char PasswordChar { get { return textBox1.PasswordChar; } set { textBox1.PasswordChar = value; } }

		/// <summary/>
		[Category("Appearance")]
		[DefaultValue(ScrollBars.None)]
		[Localizable(true)]
		public ScrollBars ScrollBars { get { return textBox1.ScrollBars; } set { textBox1.ScrollBars = value; } }

		/// <summary/>
		[Category("Appearance")]
		[DefaultValue(HorizontalAlignment.Left)]
		[Browsable(true)]
		[Localizable(true)]
		public HorizontalAlignment TextAlign { get { return textBox1.TextAlign; } set { textBox1.TextAlign = value; } }

		/// <summary/>
		[Category("Behavior")]
		[DefaultValue(false)]
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool UseSystemPasswordChar { get { return textBox1.UseSystemPasswordChar; } set { textBox1.UseSystemPasswordChar = value; } }
		/// <summary/>
		[DefaultValue(typeof(System.Drawing.Font), textBoxFont)]
		[Category("Appearance")]
		[Description("The Font used in the TextBox")]
		[Browsable(true)]
		public new Font Font
		{
			// Reads the inner box's font; the base control's Font is not changed by this property.
			get { return textBox1.Font; }
			set
			{
				// The inner font is set first, so the ClientRectangle of textBox1 read below
				// already reflects the new text height.
				textBox1.Font = value;
				// Adds back the left and right padding of 4 each. An inner client width of 92
				// gives an outer width of 100.
				Width = textBox1.ClientRectangle.Width + 4 + 4;
				// Adds the top and bottom padding of 6 each. If the inner client area is 17 high,
				// the outer height becomes 29.
				Height = textBox1.ClientRectangle.Height + 6 + 6;
				// The Resize handler only runs when the size actually changes, so this direct call
				// keeps the paint paths current even when the new font leaves the size unchanged.
				CalcRectangles();
				// Passing true invalidates textBox1 as well, so both the frame and the text are
				// redrawn with the new font.
				Invalidate(true);
			}
		}

		/// <summary/>
		[DefaultValue(false)]
		[Category("Behavior"), Description("Gets or sets a value indicating whether pressing the TAB key in a multiline text box control types a TAB character in the control instead of moving the focus to the next control in the tab order.")]
		public bool AcceptsTab { get { return textBox1.AcceptsTab; } set { textBox1.AcceptsTab = value; } }

		#endregion

		#region Override properties

		/// <summary/>
		[DefaultValue(typeof(System.Drawing.Color), "Transparent")]
		[Category("Appearance"), Browsable(false)]
		[Description("Gets or sets the background color for the control.")]
		[DispId(-501)]
		public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }

		#endregion

		#region TextBox Properties2

		/// <summary/>
		[DefaultValue(typeof(System.Drawing.SystemColors), "Window")]
		[Category("Appearance"), Browsable(true)]
		[Description("Gets or sets the background color for the textBox.")]
		public Color TextBackColor { get { return textBox1.BackColor; } set { textBox1.BackColor = value; Invalidate(); } }
		/// <summary/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage { get { return textBox1.BackgroundImage; } set { textBox1.BackgroundImage = value; } }

		/// <summary/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override ImageLayout BackgroundImageLayout { get { return textBox1.BackgroundImageLayout; } set { textBox1.BackgroundImageLayout = value; } }

		/// <summary/>
		[Description("This property is not relevant for this class."), Browsable(false)]
		[DispId(-504)]
		new public BorderStyle BorderStyle { get { return textBox1.BorderStyle; } set { textBox1.BorderStyle = value; } }

		/// <summary/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanUndo { get { return textBox1.CanUndo; } }
		/// <summary/>
		[DefaultValue(typeof(Color), "Black"), Category("Appearance"), Description("Gets or sets the foreground color of the control.")]
		[DispId(-513)]
		public override Color ForeColor { get { return textBox1.ForeColor; } set { textBox1.ForeColor = value; } }

		/// <summary/>
		[DefaultValue(true)]
		[Browsable(true)]
		[Category("Behavior")]
		public bool HideSelection { get { return textBox1.HideSelection; } set { textBox1.HideSelection = value; } }

		/// <summary/>
		[Localizable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[Category("Appearance")]
		[MergableProperty(false)]
		[Editor("System.Windows.Forms.Design.StringArrayEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Gets or sets the lines of text")]
		public string[] Lines { get { return textBox1.Lines; } set { textBox1.Lines = value; } }

		/// <summary/>
		[DefaultValue(32767)]
		[Browsable(true)]
		[Localizable(true)]
		[Category("Behavior")]
		[Description("Gets or sets the maximum number of characters the user can type or paste into the text box control.")]
		public virtual int MaxLength { get { return textBox1.MaxLength; } set { textBox1.MaxLength = value; } }

		/// <summary/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Modified { get { return textBox1.Modified; } set { textBox1.Modified = value; } }

		/// <summary/>
		[DefaultValue(false)]
		[Browsable(true)]
		[Localizable(true)]
		[Category("Behavior")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Gets or sets a value indicating whether this is a multiline text box control.")]
		public virtual bool Multiline
		{
			// Reads the inner box's state; the outer control keeps no flag of its own.
			get { return textBox1.Multiline; }
			set
			{
				// Set on the inner box first, so the size computed below uses its single-line
				// height.
				textBox1.Multiline = value;
				// Only the switch to single-line resizes the control. Switching to multiline keeps
				// the current size, which can then be changed freely through Size.
				if (!value)
				{
					// Same sizing rule as the Font setter: the inner client width plus 4 + 4
					// padding, and the inner client height plus 6 + 6.
					Width = textBox1.ClientRectangle.Width + 4 + 4;
					Height = textBox1.ClientRectangle.Height + 6 + 6;
					CalcRectangles();
				}
				// Repaints this control and its children in both cases, because the inner box's
				// appearance changes with the mode.
				Invalidate(true);
			}
		}

		/// <summary/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		new public Padding Padding { get { return base.Padding; } set { base.Padding = value; } }

		/// <summary/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PreferredHeight { get { return textBox1.PreferredHeight; } }

		/// <summary/>
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		[Category("Behavior"), Description("Gets or sets a value indicating whether text in the text box is read-only.")]
		public bool ReadOnly { get { return textBox1.ReadOnly; } set { textBox1.ReadOnly = value; Invalidate(); } }

		/// <summary/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string SelectedText { get { return textBox1.SelectedText; } set { textBox1.SelectedText = value; } }

		/// <summary/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SelectionLength { get { return textBox1.SelectionLength; } set { textBox1.SelectionLength = value; } }

		/// <summary/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int SelectionStart { get { return textBox1.SelectionStart; } set { textBox1.SelectionStart = value; } }

		/// <summary/>
		[DefaultValue(true)]
		[Category("Behavior"), Browsable(true), Description("Gets or sets a value indicating whether the defined shortcuts are enabled.")]
		public virtual bool ShortcutsEnabled { get { return textBox1.ShortcutsEnabled; } set { textBox1.ShortcutsEnabled = value; } }

		/// <summary/>
		[Localizable(true)]
		[Category("Appearance"), Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		override public string Text { get { return textBox1.Text; } set { textBox1.Text = value; } }

		/// <summary/>
		[Browsable(false)]
		public virtual int TextLength { get { return textBox1.TextLength; } }

		/// <summary/>
		[DefaultValue(true)]
		[Category("Behavior")]
		[Localizable(true)]
		[Description("Indicates whether a multiline text box control automatically wraps words to the beginning of the next line when necessary.")]
		public bool WordWrap { get { return textBox1.WordWrap; } set { textBox1.WordWrap = value; } }

		#endregion

		#region TextBox Methods

		/// <summary/>
		public void AppendText(string text) { textBox1.AppendText(text); }
		/// <summary/>
		public void Clear() { textBox1.Clear(); }
		/// <summary/>
		public void ClearUndo() { textBox1.ClearUndo(); }
		/// <summary/>
		public void Copy() { textBox1.Copy(); }
		/// <summary/>
		public void Cut() { textBox1.Cut(); }
		/// <summary/>
		public void DeselectAll() { textBox1.DeselectAll(); }

		/// <summary/>
		public virtual char GetCharFromPosition(Point pt)
		{
			// The point is in textBox1's client coordinates. Those start at (4, 6) within this
			// control because of the padding, so a point taken from this control's mouse events is
			// offset by that amount. The position and index methods below use the same
			// coordinates.
			return textBox1.GetCharFromPosition(pt);
		}

		/// <summary/>
		public virtual int GetCharIndexFromPosition(Point pt)
		{
			return textBox1.GetCharIndexFromPosition(pt);
		}

		/// <summary/>
		public int GetFirstCharIndexFromLine(int lineNumber)
		{
			return textBox1.GetFirstCharIndexFromLine(lineNumber);
		}

		/// <summary/>
		public int GetFirstCharIndexOfCurrentLine()
		{
			return textBox1.GetFirstCharIndexOfCurrentLine();
		}

		/// <summary/>
		public virtual int GetLineFromCharIndex(int index)
		{
			return textBox1.GetLineFromCharIndex(index);
		}

		/// <summary/>
		public virtual Point GetPositionFromCharIndex(int index)
		{
			return textBox1.GetPositionFromCharIndex(index);
		}

		/// <summary/>
		public void ScrollToCaret() { textBox1.ScrollToCaret(); }
		/// <summary/>
		public void Select(int start, int length) { textBox1.Select(start, length); }
		/// <summary/>
		public void SelectAll() { textBox1.SelectAll(); }
		/// <summary/>
		public override string ToString() { return textBox1.ToString(); }
		/// <summary/>
		public void Undo() { textBox1.Undo(); }

		#endregion

		/// <summary/>
		public void Paste(string text)
		{
			// Forwards to the inner box's Paste overload, which replaces the current selection
			// with the given text.
			textBox1.Paste(text);
		}

		/// <summary>
		/// Set the regular expression to validate the input after. Use ValidateInput to validate
		/// </summary>
		[DefaultValue("")]
		[Browsable(true)]
		[Category("Behavior")]
		[Description("Set the regular expression to validate the input after. Use ValidateInput to validate")]
		public string RegularExpression
		{
			// Stored only. It is not applied while typing; it is read each time ValidateInput is
			// called.
			get;
			set;
		} = "";

		#region Definitions
		#region Font
		/// <summary>
		/// This string is parsed by the designer's font converter for the Font property's
		/// DefaultValue. It affects only designer reset and serialization, not the Fonts.Normal
		/// font assigned in InitializeComponent.
		/// </summary>
		private const string textBoxFont = "Tahoma, 11px";
		#endregion
		#endregion

		#region DoubleBufferingImplementation
		/// <summary/>
		private GraphicsPath shadowPath;
		/// <summary/>
		private GraphicsPath innerPath;
		#endregion

		#region Constructor
		/// <summary/>
		public TextBox()
		{
			// Repaints the whole control on every resize, so the rounded frame is redrawn at the
			// new size instead of only the exposed strip.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// UserPaint together with AllPaintingInWmPaint routes all drawing through OnPaint, and
			// OptimizedDoubleBuffer buffers it to avoid flicker.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ContainerControl, false);
			// Required before InitializeComponent assigns Color.Transparent to BackColor; Windows
			// Forms rejects a transparent back color on controls without this style.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// The outer control is the tab stop, since textBox1.TabStop is false. OnGotFocus then
			// hands focus to the inner box.
			SetStyle(ControlStyles.Selectable, true);
			// Runs after the SetStyle calls so the transparent BackColor and the paint styles are
			// already in effect when the children and size are set up.
			InitializeComponent();
		}
		#endregion

		#region Dispose
		/// <summary/>
		protected override void Dispose(bool disposing)
		{
			// Disposes the component container only on an explicit Dispose, not from a finalizer,
			// then lets the base class release the child controls.
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region Initialization

		/// <summary/>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(4, 6);
			this.textBox1.Margin = new System.Windows.Forms.Padding(0);
			this.textBox1.Name = "textBox1";
			this.textBox1.TabStop = false;
			this.textBox1.Dock = DockStyle.Fill;
			this.textBox1.Multiline = false;
			//
			//TextBox
			//
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.AutoSize = false;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AcceptsTab = false;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.textBox1);
			this.Name = "TextBox";
			this.Padding = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.Size = new System.Drawing.Size(100, 23);
			this.Resize += new System.EventHandler(TextBox_Resize);
			this.TextChanged += new System.EventHandler(TextBox_TextChanged);
			this.KeyDown += TextBox_KeyDown;
			this.Font = Fonts.Normal;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Attached through this control's KeyDown event, which forwards to textBox1, so it sees
		/// keys typed in the inner box. Tab moves focus onward unless the box both accepts tabs and
		/// is multiline. For example, AcceptsTab true with Multiline false still moves focus, while
		/// AcceptsTab true with Multiline true leaves the Tab to the inner box. The search for the
		/// next control starts from this control's Parent and wraps around, following only TabStop
		/// controls.
		/// </summary>
		private void TextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Tab)
				if (!AcceptsTab || !Multiline)		//Fix: KeyDown for Tab button in multiline TextBoxes
					this.FindForm().SelectNextControl(this.Parent, true, false, true, true);
		}

		/// <summary>
		/// TextChanged forwards to textBox1, so this runs on every edit. Refresh repaints the outer
		/// frame immediately rather than queuing an invalidation.
		/// </summary>
		private void TextBox_TextChanged(object sender, System.EventArgs e)
		{
			this.Refresh();
		}

		/// <summary>
		/// Rebuilds the frame paths for the new client size before repainting; painting with the
		/// old paths would draw the frame at the previous size.
		/// </summary>
		private void TextBox_Resize(object sender, System.EventArgs e)
		{
			CalcRectangles();
			this.Refresh();
		}

		/// <summary/>
		private System.Windows.Forms.TextBox textBox1;
		/// <summary/>
		private readonly System.ComponentModel.IContainer components;
		#endregion

		#region Rendering calculations

		/// <summary>
		/// Builds the fill/border path and the shadow path from the current ClientRectangle. For a
		/// 100 x 23 client area, the inner rectangle is (2, 2, 96, 19) after the 2 px inset, and
		/// the shadow rectangle is (3.5, 3.5, 96, 19). Each old path is disposed before it is
		/// replaced, so repeated resizes do not accumulate GraphicsPath handles.
		/// </summary>
		private void CalcRectangles()
		{
			// the inner path for filling and border:
			Rectangle innerRect = ClientRectangle;
			innerRect.Inflate(-2, -2); // small margin
			if (innerPath != null) innerPath.Dispose();
			innerPath = Shapes.GetRectanglePath(innerRect, Corners.All, 2);

			// the shadow path:
			RectangleF shadowRect = innerRect;
			// Shifting the shadow down and right by 1.5 px makes it show only along the bottom and
			// right edges once the inner path is filled over it.
			shadowRect.Offset(1.5f, 1.5f);
			if (shadowPath != null) shadowPath.Dispose();
			shadowPath = Shapes.GetRectanglePath(shadowRect, Corners.All, 3);
		}

		#endregion

		#region Rendering functions

		/// <summary>
		/// Both paths must already exist. InitializeComponent builds them through the Size and Font
		/// assignments, which reach CalcRectangles. The fill uses textBox1.BackColor, so the
		/// frame's interior matches the TextBackColor of the inner box.
		/// </summary>
		private void DrawBox(Graphics g)
		{
			using (Brush fill = new SolidBrush(textBox1.BackColor))
			{
				// shadow:
				Shapes.DrawSimpleShadow(g, shadowPath, Colors.ShadowDark);

				// background:
				g.FillPath(fill, innerPath);

				// border:
				Shapes.DrawBorder(g, innerPath, Colors.GreenDark, 1);
			}
		}
		#endregion

		#region Focus
		/// <summary>
		/// Focus arrives at the outer control through tabbing or clicks and is passed on to
		/// textBox1, where typing actually happens.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			textBox1.Focus();
		}
		#endregion

		#region OverrideFunctions
		/// <summary>
		/// The background is painted here, once, because the OnPaintBackground override below is
		/// empty. With the default transparent BackColor, the parent shows through around the
		/// rounded frame.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			// Antialiasing smooths the rounded corners and the fractional 1.5 px shadow offset.
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			DrawBox(e.Graphics);

		}

		/// <summary>
		/// Left empty so the normal background pass draws nothing; OnPaint paints the background
		/// itself immediately before the frame.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		#endregion

		/// <summary>
		/// Uses RegularExpression field and Regex class to validate current input from TextBox.
		/// </summary>
		/// <returns>1 if Text is correct, 0 if it doesn't math expression and -1 if there was an error while building regex.</returns>
		public int ValidateInput()
		{
			// A new Regex is built on every call, so a change to RegularExpression takes effect at
			// the next validation.
			Regex regex = null;
			try
			{
				regex = new Regex(this.RegularExpression);
			}
			catch
			{
				// Any exception from building the pattern, such as an invalid pattern or a null
				// value, is reported as -1 rather than thrown.
				return -1;
			}
			// IsMatch succeeds if the pattern matches anywhere in Text unless it is anchored. For
			// example, "12a" returns 1 for the pattern \d+ but 0 for ^\d+$.
			if (regex.IsMatch(Text))
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
	}
}
