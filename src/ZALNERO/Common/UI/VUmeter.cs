using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
    /// <summary>
    /// Base class for VUmeters.
    /// </summary>
    [DefaultProperty("Value"), DefaultEvent("ValueChanged")]
    [Description("Base class for VUmeters")]
    public abstract class VUmeter : System.Windows.Forms.Control
    {
        /// <summary>
        /// Constructor: initialize the component
        /// </summary>
        protected VUmeter()
        {
            InitializeComponent();
        }

        #region member variables
        /// <summary>
        /// The defaults also back the DefaultValue attributes, so the designer leaves limits at
        /// these values out of generated code.
        /// </summary>
        private double max = maxDefault;
        private double min = minDefault;
        private double value = 0;
        private double referenceValue = 0;
        #endregion

        #region Constants
        /// <summary>
        /// Default maximum value
        /// </summary>
        private const int maxDefault = 3;
        /// <summary>
        /// Default minimum value
        /// </summary>
        private const int minDefault = -20;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the max value.
        /// </summary>
        [Browsable(true), Description("Gets or sets the max value."), Category("Layout")]
        [DefaultValue(maxDefault)]
        public double Max
        {
            get
            {
                return max;
            }
            set
            {
                // A Max below Min is raised to Min, so the range never inverts. To move the range
                // upward, e.g. from -20..3 to 10..20, set Max before Min; setting Min first would
                // leave Min at 3.
                max = value < min ? min : value;
                // Value and ReferenceValue are clamped into the new range.
                Value = this.value;
                ReferenceValue = referenceValue;

                if (MaxChanged != null)
                    MaxChanged(this, new EventArgs());

                this.Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets the min value.
        /// </summary>
        [Browsable(true), Description("Gets or sets the min value."), Category("Layout")]
        [DefaultValue(minDefault)]
        public double Min
        {
            get
            {
                return min;
            }
            set
            {
                // This mirrors Max: a Min above Max is lowered to Max.
                min = value > max ? max : value;
                Value = this.value;
                ReferenceValue = referenceValue;

                if (MinChanged != null)
                    MinChanged(this, new EventArgs());

                this.Invalidate();
            }
        }
        /// <summary>
        /// Event signalling that the Min property has changed
        /// </summary>
        [Category("Property Changed")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event System.EventHandler MinChanged;
        /// <summary>
        /// Event signalling that the Max property has changed
        /// </summary>
        [Category("Property Changed")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event System.EventHandler MaxChanged;
        /// <summary>
        /// Gets or sets the reference value.
        /// </summary>
        [Browsable(true), Description("Gets or sets the reference value."), Category("Layout")]
        [DefaultValue(0)]
        public double ReferenceValue
        {
            get
            {
                return referenceValue;
            }
            set
            {
                // Clamped into [Min, Max] in the same way as Value.
                if (value < min)
                    value = min;

                if (value > max)
                    value = max;

                referenceValue = value;

                if (ReferenceValueChanged != null)
                    ReferenceValueChanged(this, new EventArgs());

                this.Invalidate();
            }
        }
        /// <summary>
        /// Event signalling that the ReferenceValue property has changed
        /// </summary>
        [Category("Property Changed")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event System.EventHandler ReferenceValueChanged;
        /// <summary>
        /// VUmeter has no TEXT
        /// </summary>
        [Browsable(false)]
        public override string Text
        {
            // Hidden from the property grid; storage is left to the base Control.
            get { return base.Text; }
            set { base.Text = value; }
        }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [Browsable(true), Description("Gets or sets the value."), Category("Layout")]
        [DefaultValue(0)]
        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                // Clamped into [Min, Max]. With the default -20..3 limits, 5 is stored as 3 and
                // -30 as -20.
                if (value < min)
                    value = min;

                if (value > max)
                    value = max;

                this.value = value;

                // Raised on every assignment, even when the stored value does not change.
                if (ValueChanged != null)
                    ValueChanged(this, new EventArgs());

                this.Invalidate();
            }
        }
        /// <summary>
        /// Event signalling that the Value property has changed
        /// </summary>
        [Category("Property Changed")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event System.EventHandler ValueChanged;
        #endregion

        /// <summary>
        /// The limits are written to the fields directly, so the Min and Max setters'
        /// cross-clamping is skipped. Value and ReferenceValue go through their setters and are
        /// clamped. The literals here must stay in step with maxDefault and minDefault.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "VUmeter";
            // initial configuration
            max = 3.0;
            min = -20.0;
            Value = 0.0;
            ReferenceValue = 0.0;
        }
    }
}
