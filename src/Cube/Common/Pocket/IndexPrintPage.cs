/*
 * Base page for the index-print wizard steps. It exposes the form that hosts it through the page's
 * Parent.
 */
using System.Windows.Forms;
using TelbeRo.Common.Forms;
using System.ComponentModel;
using System.Drawing;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Pocket
{
    public class IndexPrintPage : SequentialNaviPage
    {
        // Members //
        // Constructor //
        public IndexPrintPage()
        {
            InitializeComponent();
        }

        // Properties //
        internal IndexPrintForm IndexPrintForm 
        {
            get 
            {
                // The `as` cast returns null when the page's Parent is not an IndexPrintForm, so
                // callers get null rather than an exception.
                var form = Parent as IndexPrintForm;
                return form;
            }
        }

        // Methods //
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region UI 定義

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
