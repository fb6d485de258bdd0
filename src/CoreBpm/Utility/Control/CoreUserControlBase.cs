/*
 * Provides a base user control that keeps its caption, text, value and caption type in plain
 * private fields behind virtual properties, so derived controls can replace any accessor.
 * GetProperty and SetProperty are virtual hooks: the base versions return an empty string and
 * ignore the value. InitializeComponent sets a transparent 150x30 control with font-based
 * autoscaling.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace CoreBpm.Utility.Control
{
	public class CoreUserControlBase : UserControl
	{
		#region Event ...

		public event EventHandler SelectedValueChanged;
		public event EventHandler SelectedIndexChanged;

		#endregion Event ...

		#region Variables ...

		private string _Caption;
		private string _Text;
		private object _Value = null;
        private enumCaptionType _CaptionType = enumCaptionType.Label;
		private IContainer components = null;

		#endregion Variables ...

		#region Enums ...

		public enum enumCaptionType
		{
			Label = 0,
			CheckBox = 1,
		}

		#endregion Enums ...

		#region Constructors and Destructors ...

		public CoreUserControlBase()
			: base()
		{
			this.InitializeComponent();
		}

		#endregion Constructors and Destructors ...

		#region Methods ...

		public virtual object GetProperty(EnumControlProperty ecp)
		{
			// Returns an empty string, not null, for every property key.
			return string.Empty;
		}

		/// <summary>
		/// The base version stores nothing, so the value is discarded unless a derived class
		/// overrides this.
		/// </summary>
		public virtual void SetProperty(EnumControlProperty ecp, object value)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// components is only released on an explicit Dispose (disposing true), never from the
			// finalizer path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AutoScaleDimensions 6x12 with AutoScaleMode.Font makes the control scale relative to a
		/// 6x12 font. ResumeLayout(false) skips an immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Name = "CoreUserControlBase";
			this.Size = new Size(150, 30);
			this.ResumeLayout(false);
		}

		#endregion Methods ...

		#region Properties ...

		public virtual string Caption
        {
			get { return this._Caption; }
			set { this._Caption = value; }
		}

		/// <summary>
		/// The setter does not call base.Text, so the base control's own text and its change
		/// notification are left untouched.
		/// </summary>
		public override string Text
        {
			get { return this._Text; }
			set { this._Text = value; }
		}

		public virtual object Value
        {
			get { return this._Value; }
			set { this._Value = value; }
		}

		public virtual enumCaptionType CaptionType
        {
            get { return this._CaptionType; }
            set
            {
                this._CaptionType = value;
            }
        }

		#endregion Properties ...
	}
}
