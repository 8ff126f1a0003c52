/*
 * Defines an empty Windows form whose constructor only applies fixed layout settings: font-based
 * autoscaling, a 284 by 263 client area, and its name and caption.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
  public class ResourceForm : Form
  {
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ResourceForm()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // ResourceForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(284, 263);
      this.Name = "ResourceForm";
      this.Text = "ResourceForm";
      this.ResumeLayout(false);

    }
  }
}
