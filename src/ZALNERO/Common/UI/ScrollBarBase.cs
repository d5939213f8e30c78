using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// The base of the slider controls: a value kept between Minimum and Maximum, moved in steps
	/// of SmallChange and LargeChange.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public class ScrollBarBase : Control
	{
		int minimum;
		int maximum = 100;
		int value;

		public ScrollBarBase()
		{
			SetStyle(ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			SmallChange = 1;
			LargeChange = 10;
		}

		/// <summary>
		/// Raised when Value changes.
		/// </summary>
		public event EventHandler ValueChanged;

		[Category("Behavior"), DefaultValue(0)]
		public int Minimum
		{
			get { return minimum; }
			set
			{
				minimum = value;
				if (maximum < minimum)
					maximum = minimum;
				Value = this.value;
			}
		}

		[Category("Behavior"), DefaultValue(100)]
		public int Maximum
		{
			get { return maximum; }
			set
			{
				maximum = value;
				if (minimum > maximum)
					minimum = maximum;
				Value = this.value;
			}
		}

		[Category("Behavior"), DefaultValue(0)]
		public int Value
		{
			get { return value; }
			set
			{
				int kept = Math.Max(minimum, Math.Min(maximum, value));
				if (kept == this.value)
					return;
				this.value = kept;
				OnValueChanged(EventArgs.Empty);
			}
		}

		[Category("Behavior"), DefaultValue(1)]
		public int SmallChange { get; set; }

		[Category("Behavior"), DefaultValue(10)]
		public int LargeChange { get; set; }

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null)
				ValueChanged(this, e);
		}
	}

	/// <summary>
	/// A vertical-free slider; LeakMeterDesigner keeps its height fixed in the designer.
	/// </summary>
	public class VUSlider : ScrollBarBase
	{
	}
}
