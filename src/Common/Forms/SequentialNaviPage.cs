/*
 * Base page control for a step-by-step navigation form. It reaches its host through NaviForm,
 * exposes Next, Prev and Comp hooks that return true unless a subclass overrides them, and calls
 * OnPageActivated each time the page becomes visible.
 */
using System;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
	/// <summary>
	/// Summary description for NaviPage.
	/// </summary>
	public class SequentialNaviPage : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// NaviPage
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "NaviPage";
			this.VisibleChanged += new EventHandler(NaviPage_VisibleChanged);
			this.ResumeLayout(false);
		}
		#endregion

		public SequentialNaviPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.AutoScaleMode = AutoScaleMode.None;
		}

		#region Accessor
		internal SequentialNaviForm NaviForm
		{
			get
			{
				// The cast gives null when the page's direct parent is not a SequentialNaviForm,
				// so callers must handle null.
				SequentialNaviForm naviForm = this.Parent as SequentialNaviForm;
				return naviForm;
			}
		}
		#endregion

		#region Event handler
		internal virtual bool OnNextButtonClicked()
		{
			return true;
		}

		internal virtual bool OnPrevButtonClicked()
		{
			return true;
		}

		internal virtual bool OnCompButtonClicked()
		{
			return true;
		}

		internal virtual void OnPageActivated()
		{
		}

		private void NaviPage_VisibleChanged(object sender, EventArgs e)
		{
			// VisibleChanged fires on both show and hide, and only showing the page runs
			// OnPageActivated.
			if (this.Visible)
				OnPageActivated();
		}
		#endregion
	}
}
