/*
 * Declares two placeholder forms that each hold one label. DummyFormStep5 sets the label's
 * position, size and text directly in code. DummyFormStep2 loads every label and form property
 * from resources.
 */
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Graph
{
  public class DummyFormStep5 : Form
  {
    private System.ComponentModel.IContainer components;
    private Label label1;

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
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(111, 117);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(53, 12);
      this.label1.TabIndex = 0;
      this.label1.Text = "編集厳禁";
      // 
      // DummyFormStep5
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(284, 263);
      this.Controls.Add(this.label1);
      this.Name = "DummyFormStep5";
      this.Text = "DummyFormStep5";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    public DummyFormStep5()
    {
      InitializeComponent();
    }
  }

  public class DummyFormStep2 : Form
  {
    private System.ComponentModel.IContainer components;
    private Label label1;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DummyFormStep2));
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // DummyFormStep2
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label1);
      this.Name = "DummyFormStep2";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    public DummyFormStep2()
    {
      InitializeComponent();
    }
  }
}
