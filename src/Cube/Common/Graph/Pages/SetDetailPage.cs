/*
 * Implements a Windows Forms wizard page where the user adjusts the details of a graph, on two
 * panels switched by a pair of tab buttons: a graph panel (font size, units, colour pattern, bar
 * width, data labels, line, markers, legend, histogram units) and a scale panel (minimum and
 * maximum, interval mode and value, assist lines). The Load handler connects the preview window to
 * GraphData, shares button images and narrows the numeric ranges. OnPageActivated copies GraphData
 * into the controls, shows or hides sub-panels from GraphState.AttrFlag bits and stacks them
 * vertically. After that, each handler writes its change straight into GraphData and then
 * invalidates or refreshes graphPreviewWnd. The scale handlers depend on Refresh running first and
 * then read the recalculated State.Scale values back into the text boxes.
 */
namespace TelbeRo.Cube.Common.Graph.Pages
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using TelbeRo.Common.Forms;
    using TelbeRo.Cube.Common.Graph;

    public class SetDetailPage : GraphNaviPage
    {
        #region -- Fields --

        private IContainer components;
        private Panel graphPanel;
        private Panel scalePanel;
        private RadioImageButton graphRadioBtn;
        private RadioImageButton scaleRadioBtn;
        private Panel showDataPanel;
        private Panel legendPanel;
        private Panel lineMarkerPanel;
        private Panel barPanel;
        private Panel unitPanel;
        private Panel fontPanel;
        private Panel colorPanel;
        private RadioImageButton legendAttachRadioBtn;
        private RadioImageButton legendDetachRadioBtn;
        private Panel markerPanel;
        private RadioImageButton markerDetachRadioBtn;
        private RadioImageButton markerAttachRadioBtn;
        private Panel linePanel;
        private RadioImageButton lineDetachRadioBtn;
        private RadioImageButton lineAttachRadioBtn;
        private RadioImageButton thickRadioBtn;
        private RadioImageButton normalRadioBtn;
        private RadioImageButton thinRadioBtn;
        private RadioImageButton dataDetachRadioBtn;
        private RadioImageButton dataAttachRadioBtn;
        private RadioImageButton unitAttachRadioBtn;
        private RadioImageButton unitDetachRadioBtn;
        private ImageButton largeImageButton;
        private ImageButton smallImageButton;
        private Panel assistLinePanel;
        private RadioImageButton assistAttachRadioBtn;
        private RadioImageButton assistDetachRadioBtn;
        private Panel intervalPanel;
        private RadioImageButton manualRadioBtn;
        private RadioImageButton autoRadioBtn;
        private Panel minMaxPanel;
        private NumericTextBox fontSizeNumTextBox;
        private NumericTextBox minNumTextBox;
        private NumericTextBox maxNumTextBox;
        private NumericTextBox intervalNumTextBox;
        /// <summary>
        /// Preview control that draws GraphData; handlers call Invalidate for a deferred repaint,
        /// or Refresh when they must read State.Scale straight after the repaint.
        /// </summary>
        private GraphPreviewWnd graphPreviewWnd;
        private RadioImageButton color4RadioBtn;
        private RadioImageButton color3RadioBtn;
        private RadioImageButton color2RadioBtn;
        private RadioImageButton color1RadioBtn;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox5;
        private Panel fontTextPanel;
        private Panel unitTextPanel;
        private EnterLeaveTextBox unitTextBox;
        private Panel minTextPanel;
        private Panel maxTextPanel;
        private Panel intervalTextPanel;
        private Panel scaleColorBarPanel;
        private Panel graphColorBarPanel;
        private Panel multiUnitPanel;
        private Panel unitVertTextPanel;
        private EnterLeaveTextBox unitVertTextBox;
        private RadioImageButton unitVertAttachRadioBtn;
        private RadioImageButton unitVertDetachRadioBtn;
        private Panel unitHorzTextPanel;
        private EnterLeaveTextBox unitHorzTextBox;
        private RadioImageButton unitHorzAttachRadioBtn;
        private RadioImageButton unitHorzDetachRadioBtn;
        private Panel horzPanel;
        private Panel vertPanel;
        private PictureBox pictureBox7;
        private PictureBox pictureBox6;

        /// <summary>
        /// True while the plain or vertical unit is in attach mode. AttachUnit and FinishUnitEdit
        /// set it and DetachUnit clears it. The plain and vertical unit handlers share this one
        /// flag because both edit GraphData.Unit.
        /// </summary>
        private bool unitAttachBtnChecked;
        /// <summary>
        /// Same role as unitAttachBtnChecked, but for the horizontal unit that is stored in
        /// GraphData.HistHorzUnit.
        /// </summary>
        private bool unitHorzAttachBtnChecked;
        /// <summary>
        /// Set when the manual interval button has been clicked or a manual interval has been
        /// entered, and cleared by the auto paths. It stops repeated manual clicks from pulling
        /// focus into the interval box again.
        /// </summary>
        private bool manualIntervalBtnChecked;

        #endregion


        #region -- Functions --
        /// <summary>
        /// Disposes the components container only on an explicit dispose with a container present,
        /// then lets the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: the preview, the two tab buttons, and the graph and scale
        /// panels with their sub-panels. Layout and size come from the resource entry named after
        /// each control, and layout is suspended until every property is set so it runs once. The
        /// min, max and interval boxes start with a 0 to 100 range and font size with 1 to 99; Load
        /// later narrows the scale ranges. Each attach/detach pair wires a CheckedChanged handler
        /// to only one button, and that handler reads its own Checked state so it covers both
        /// settings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetDetailPage));
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.scaleRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.scalePanel = new System.Windows.Forms.Panel();
            this.scaleColorBarPanel = new System.Windows.Forms.Panel();
            this.minMaxPanel = new System.Windows.Forms.Panel();
            this.minTextPanel = new System.Windows.Forms.Panel();
            this.minNumTextBox = new NumericTextBox();
            this.maxTextPanel = new System.Windows.Forms.Panel();
            this.maxNumTextBox = new NumericTextBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.intervalPanel = new System.Windows.Forms.Panel();
            this.intervalTextPanel = new System.Windows.Forms.Panel();
            this.intervalNumTextBox = new NumericTextBox();
            this.manualRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.autoRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.assistLinePanel = new System.Windows.Forms.Panel();
            this.assistAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.assistDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.graphPanel = new System.Windows.Forms.Panel();
            this.graphColorBarPanel = new System.Windows.Forms.Panel();
            this.fontPanel = new System.Windows.Forms.Panel();
            this.fontTextPanel = new System.Windows.Forms.Panel();
            this.fontSizeNumTextBox = new NumericTextBox();
            this.largeImageButton = new TelbeRo.Common.Forms.ImageButton();
            this.smallImageButton = new TelbeRo.Common.Forms.ImageButton();
            this.colorPanel = new System.Windows.Forms.Panel();
            this.color4RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.color3RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.color2RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.color1RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.unitPanel = new System.Windows.Forms.Panel();
            this.unitTextPanel = new System.Windows.Forms.Panel();
            this.unitTextBox = new EnterLeaveTextBox();
            this.unitAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.unitDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barPanel = new System.Windows.Forms.Panel();
            this.thickRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.normalRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.thinRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineMarkerPanel = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.markerPanel = new System.Windows.Forms.Panel();
            this.markerDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.markerAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.linePanel = new System.Windows.Forms.Panel();
            this.lineDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.showDataPanel = new System.Windows.Forms.Panel();
            this.dataDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.dataAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.legendPanel = new System.Windows.Forms.Panel();
            this.legendAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.legendDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.multiUnitPanel = new System.Windows.Forms.Panel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.horzPanel = new System.Windows.Forms.Panel();
            this.unitHorzDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.unitHorzAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.vertPanel = new System.Windows.Forms.Panel();
            this.unitVertDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.unitVertAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.unitHorzTextPanel = new System.Windows.Forms.Panel();
            this.unitHorzTextBox = new EnterLeaveTextBox();
            this.unitVertTextPanel = new System.Windows.Forms.Panel();
            this.unitVertTextBox = new EnterLeaveTextBox();
            this.graphRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.graphPreviewWnd = new TelbeRo.Cube.Common.Graph.GraphPreviewWnd();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.scalePanel.SuspendLayout();
            this.minMaxPanel.SuspendLayout();
            this.minTextPanel.SuspendLayout();
            this.maxTextPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.intervalPanel.SuspendLayout();
            this.intervalTextPanel.SuspendLayout();
            this.assistLinePanel.SuspendLayout();
            this.graphPanel.SuspendLayout();
            this.fontPanel.SuspendLayout();
            this.fontTextPanel.SuspendLayout();
            this.colorPanel.SuspendLayout();
            this.unitPanel.SuspendLayout();
            this.unitTextPanel.SuspendLayout();
            this.barPanel.SuspendLayout();
            this.lineMarkerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.markerPanel.SuspendLayout();
            this.linePanel.SuspendLayout();
            this.showDataPanel.SuspendLayout();
            this.legendPanel.SuspendLayout();
            this.multiUnitPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.horzPanel.SuspendLayout();
            this.vertPanel.SuspendLayout();
            this.unitHorzTextPanel.SuspendLayout();
            this.unitVertTextPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox5
            // 
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // scaleRadioBtn
            // 
            this.scaleRadioBtn.CheckedDisableImage = null;
            this.scaleRadioBtn.CheckedDownImage = null;
            this.scaleRadioBtn.CheckedOverImage = null;
            this.scaleRadioBtn.CheckedUpImage = null;
            this.scaleRadioBtn.DisableCommonCursor = false;
            this.scaleRadioBtn.DisableImage = null;
            this.scaleRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("scaleRadioBtn.DownImage")));
            resources.ApplyResources(this.scaleRadioBtn, "scaleRadioBtn");
            this.scaleRadioBtn.Name = "scaleRadioBtn";
            this.scaleRadioBtn.OverImage = null;
            this.scaleRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("scaleRadioBtn.UpImage")));
            this.scaleRadioBtn.UseVisualStyleBackColor = true;
            this.scaleRadioBtn.Click += new System.EventHandler(this.scaleRadioBtn_Click);
            // 
            // scalePanel
            // 
            this.scalePanel.BackColor = System.Drawing.Color.LightGray;
            this.scalePanel.Controls.Add(this.scaleColorBarPanel);
            this.scalePanel.Controls.Add(this.minMaxPanel);
            this.scalePanel.Controls.Add(this.intervalPanel);
            this.scalePanel.Controls.Add(this.assistLinePanel);
            resources.ApplyResources(this.scalePanel, "scalePanel");
            this.scalePanel.Name = "scalePanel";
            // 
            // scaleColorBarPanel
            // 
            this.scaleColorBarPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(169)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.scaleColorBarPanel, "scaleColorBarPanel");
            this.scaleColorBarPanel.Name = "scaleColorBarPanel";
            // 
            // minMaxPanel
            // 
            this.minMaxPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.minMaxPanel, "minMaxPanel");
            this.minMaxPanel.Controls.Add(this.minTextPanel);
            this.minMaxPanel.Controls.Add(this.maxTextPanel);
            this.minMaxPanel.Controls.Add(this.pictureBox4);
            this.minMaxPanel.Controls.Add(this.pictureBox3);
            this.minMaxPanel.Name = "minMaxPanel";
            // 
            // minTextPanel
            // 
            resources.ApplyResources(this.minTextPanel, "minTextPanel");
            this.minTextPanel.Controls.Add(this.minNumTextBox);
            this.minTextPanel.Name = "minTextPanel";
            // 
            // minNumTextBox
            // 
            this.minNumTextBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.minNumTextBox, "minNumTextBox");
            this.minNumTextBox.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.minNumTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.minNumTextBox.Name = "minNumTextBox";
            this.minNumTextBox.NumericType = NumericTextBox.NumericTypes.Decimal;
            this.minNumTextBox.Leave += new System.EventHandler(this.minNumTextBox_Leave);
            // 
            // maxTextPanel
            // 
            resources.ApplyResources(this.maxTextPanel, "maxTextPanel");
            this.maxTextPanel.Controls.Add(this.maxNumTextBox);
            this.maxTextPanel.Name = "maxTextPanel";
            // 
            // maxNumTextBox
            // 
            this.maxNumTextBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.maxNumTextBox, "maxNumTextBox");
            this.maxNumTextBox.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.maxNumTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.maxNumTextBox.Name = "maxNumTextBox";
            this.maxNumTextBox.NumericType = NumericTextBox.NumericTypes.Decimal;
            this.maxNumTextBox.Leave += new System.EventHandler(this.maxNumTextBox_Leave);
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // intervalPanel
            // 
            this.intervalPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.intervalPanel, "intervalPanel");
            this.intervalPanel.Controls.Add(this.intervalTextPanel);
            this.intervalPanel.Controls.Add(this.manualRadioBtn);
            this.intervalPanel.Controls.Add(this.autoRadioBtn);
            this.intervalPanel.Name = "intervalPanel";
            // 
            // intervalTextPanel
            // 
            resources.ApplyResources(this.intervalTextPanel, "intervalTextPanel");
            this.intervalTextPanel.Controls.Add(this.intervalNumTextBox);
            this.intervalTextPanel.Name = "intervalTextPanel";
            // 
            // intervalNumTextBox
            // 
            this.intervalNumTextBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.intervalNumTextBox, "intervalNumTextBox");
            this.intervalNumTextBox.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.intervalNumTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.intervalNumTextBox.Name = "intervalNumTextBox";
            this.intervalNumTextBox.NumericType = NumericTextBox.NumericTypes.Decimal;
            this.intervalNumTextBox.Leave += new System.EventHandler(this.intervalNumTextBox_Leave);
            // 
            // manualRadioBtn
            // 
            this.manualRadioBtn.CheckedDisableImage = null;
            this.manualRadioBtn.CheckedDownImage = null;
            this.manualRadioBtn.CheckedOverImage = null;
            this.manualRadioBtn.CheckedUpImage = null;
            this.manualRadioBtn.DisableCommonCursor = false;
            this.manualRadioBtn.DisableImage = null;
            this.manualRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("manualRadioBtn.DownImage")));
            resources.ApplyResources(this.manualRadioBtn, "manualRadioBtn");
            this.manualRadioBtn.Name = "manualRadioBtn";
            this.manualRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("manualRadioBtn.OverImage")));
            this.manualRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("manualRadioBtn.UpImage")));
            this.manualRadioBtn.UseVisualStyleBackColor = true;
            this.manualRadioBtn.Click += new System.EventHandler(this.manualRadioBtn_Click);
            // 
            // autoRadioBtn
            // 
            this.autoRadioBtn.CheckedDisableImage = null;
            this.autoRadioBtn.CheckedDownImage = null;
            this.autoRadioBtn.CheckedOverImage = null;
            this.autoRadioBtn.CheckedUpImage = null;
            this.autoRadioBtn.DisableCommonCursor = false;
            this.autoRadioBtn.DisableImage = null;
            this.autoRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("autoRadioBtn.DownImage")));
            resources.ApplyResources(this.autoRadioBtn, "autoRadioBtn");
            this.autoRadioBtn.Name = "autoRadioBtn";
            this.autoRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("autoRadioBtn.OverImage")));
            this.autoRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("autoRadioBtn.UpImage")));
            this.autoRadioBtn.UseVisualStyleBackColor = true;
            this.autoRadioBtn.Click += new System.EventHandler(this.autoRadioBtn_Click);
            // 
            // assistLinePanel
            // 
            this.assistLinePanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.assistLinePanel, "assistLinePanel");
            this.assistLinePanel.Controls.Add(this.assistAttachRadioBtn);
            this.assistLinePanel.Controls.Add(this.assistDetachRadioBtn);
            this.assistLinePanel.Name = "assistLinePanel";
            // 
            // assistAttachRadioBtn
            // 
            this.assistAttachRadioBtn.CheckedDisableImage = null;
            this.assistAttachRadioBtn.CheckedDownImage = null;
            this.assistAttachRadioBtn.CheckedOverImage = null;
            this.assistAttachRadioBtn.CheckedUpImage = null;
            this.assistAttachRadioBtn.DisableCommonCursor = false;
            this.assistAttachRadioBtn.DisableImage = null;
            this.assistAttachRadioBtn.DownImage = null;
            resources.ApplyResources(this.assistAttachRadioBtn, "assistAttachRadioBtn");
            this.assistAttachRadioBtn.Name = "assistAttachRadioBtn";
            this.assistAttachRadioBtn.OverImage = null;
            this.assistAttachRadioBtn.UpImage = null;
            this.assistAttachRadioBtn.UseVisualStyleBackColor = true;
            this.assistAttachRadioBtn.CheckedChanged += new System.EventHandler(this.assistAttachRadioBtn_CheckedChanged);
            // 
            // assistDetachRadioBtn
            // 
            this.assistDetachRadioBtn.CheckedDisableImage = null;
            this.assistDetachRadioBtn.CheckedDownImage = null;
            this.assistDetachRadioBtn.CheckedOverImage = null;
            this.assistDetachRadioBtn.CheckedUpImage = null;
            this.assistDetachRadioBtn.DisableCommonCursor = false;
            this.assistDetachRadioBtn.DisableImage = null;
            this.assistDetachRadioBtn.DownImage = null;
            resources.ApplyResources(this.assistDetachRadioBtn, "assistDetachRadioBtn");
            this.assistDetachRadioBtn.Name = "assistDetachRadioBtn";
            this.assistDetachRadioBtn.OverImage = null;
            this.assistDetachRadioBtn.UpImage = null;
            this.assistDetachRadioBtn.UseVisualStyleBackColor = true;
            // 
            // graphPanel
            // 
            this.graphPanel.BackColor = System.Drawing.Color.LightGray;
            this.graphPanel.Controls.Add(this.graphColorBarPanel);
            this.graphPanel.Controls.Add(this.fontPanel);
            this.graphPanel.Controls.Add(this.colorPanel);
            this.graphPanel.Controls.Add(this.unitPanel);
            this.graphPanel.Controls.Add(this.barPanel);
            this.graphPanel.Controls.Add(this.lineMarkerPanel);
            this.graphPanel.Controls.Add(this.showDataPanel);
            this.graphPanel.Controls.Add(this.legendPanel);
            this.graphPanel.Controls.Add(this.multiUnitPanel);
            resources.ApplyResources(this.graphPanel, "graphPanel");
            this.graphPanel.Name = "graphPanel";
            // 
            // graphColorBarPanel
            // 
            this.graphColorBarPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(154)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this.graphColorBarPanel, "graphColorBarPanel");
            this.graphColorBarPanel.Name = "graphColorBarPanel";
            // 
            // fontPanel
            // 
            this.fontPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.fontPanel, "fontPanel");
            this.fontPanel.Controls.Add(this.fontTextPanel);
            this.fontPanel.Controls.Add(this.largeImageButton);
            this.fontPanel.Controls.Add(this.smallImageButton);
            this.fontPanel.Name = "fontPanel";
            // 
            // fontTextPanel
            // 
            resources.ApplyResources(this.fontTextPanel, "fontTextPanel");
            this.fontTextPanel.Controls.Add(this.fontSizeNumTextBox);
            this.fontTextPanel.Name = "fontTextPanel";
            // 
            // fontSizeNumTextBox
            // 
            this.fontSizeNumTextBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.fontSizeNumTextBox, "fontSizeNumTextBox");
            this.fontSizeNumTextBox.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.fontSizeNumTextBox.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.fontSizeNumTextBox.Name = "fontSizeNumTextBox";
            this.fontSizeNumTextBox.Leave += new System.EventHandler(this.fontSizeNumTextBox_Leave);
            // 
            // largeImageButton
            // 
            this.largeImageButton.DisableCommonCursor = false;
            this.largeImageButton.DisableImage = null;
            this.largeImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("largeImageButton.DownImage")));
            resources.ApplyResources(this.largeImageButton, "largeImageButton");
            this.largeImageButton.Name = "largeImageButton";
            this.largeImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("largeImageButton.OverImage")));
            this.largeImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("largeImageButton.UpImage")));
            this.largeImageButton.UseVisualStyleBackColor = true;
            this.largeImageButton.Click += new System.EventHandler(this.largeImageButton_Click);
            // 
            // smallImageButton
            // 
            this.smallImageButton.DisableCommonCursor = false;
            this.smallImageButton.DisableImage = null;
            this.smallImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("smallImageButton.DownImage")));
            resources.ApplyResources(this.smallImageButton, "smallImageButton");
            this.smallImageButton.Name = "smallImageButton";
            this.smallImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("smallImageButton.OverImage")));
            this.smallImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("smallImageButton.UpImage")));
            this.smallImageButton.UseVisualStyleBackColor = true;
            this.smallImageButton.Click += new System.EventHandler(this.smallImageButton_Click);
            // 
            // colorPanel
            // 
            this.colorPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.colorPanel, "colorPanel");
            this.colorPanel.Controls.Add(this.color4RadioBtn);
            this.colorPanel.Controls.Add(this.color3RadioBtn);
            this.colorPanel.Controls.Add(this.color2RadioBtn);
            this.colorPanel.Controls.Add(this.color1RadioBtn);
            this.colorPanel.Name = "colorPanel";
            // 
            // color4RadioBtn
            // 
            this.color4RadioBtn.CheckedDisableImage = null;
            this.color4RadioBtn.CheckedDownImage = null;
            this.color4RadioBtn.CheckedOverImage = null;
            this.color4RadioBtn.CheckedUpImage = null;
            this.color4RadioBtn.DisableCommonCursor = false;
            this.color4RadioBtn.DisableImage = null;
            this.color4RadioBtn.DownImage = null;
            resources.ApplyResources(this.color4RadioBtn, "color4RadioBtn");
            this.color4RadioBtn.Name = "color4RadioBtn";
            this.color4RadioBtn.OverImage = null;
            this.color4RadioBtn.UpImage = null;
            this.color4RadioBtn.UseVisualStyleBackColor = true;
            this.color4RadioBtn.CheckedChanged += new System.EventHandler(this.color4RadioBtn_CheckedChanged);
            // 
            // color3RadioBtn
            // 
            this.color3RadioBtn.CheckedDisableImage = null;
            this.color3RadioBtn.CheckedDownImage = null;
            this.color3RadioBtn.CheckedOverImage = null;
            this.color3RadioBtn.CheckedUpImage = null;
            this.color3RadioBtn.DisableCommonCursor = false;
            this.color3RadioBtn.DisableImage = null;
            this.color3RadioBtn.DownImage = null;
            resources.ApplyResources(this.color3RadioBtn, "color3RadioBtn");
            this.color3RadioBtn.Name = "color3RadioBtn";
            this.color3RadioBtn.OverImage = null;
            this.color3RadioBtn.UpImage = null;
            this.color3RadioBtn.UseVisualStyleBackColor = true;
            this.color3RadioBtn.CheckedChanged += new System.EventHandler(this.color3RadioBtn_CheckedChanged);
            // 
            // color2RadioBtn
            // 
            this.color2RadioBtn.CheckedDisableImage = null;
            this.color2RadioBtn.CheckedDownImage = null;
            this.color2RadioBtn.CheckedOverImage = null;
            this.color2RadioBtn.CheckedUpImage = null;
            this.color2RadioBtn.DisableCommonCursor = false;
            this.color2RadioBtn.DisableImage = null;
            this.color2RadioBtn.DownImage = null;
            resources.ApplyResources(this.color2RadioBtn, "color2RadioBtn");
            this.color2RadioBtn.Name = "color2RadioBtn";
            this.color2RadioBtn.OverImage = null;
            this.color2RadioBtn.UpImage = null;
            this.color2RadioBtn.UseVisualStyleBackColor = true;
            this.color2RadioBtn.CheckedChanged += new System.EventHandler(this.color2RadioBtn_CheckedChanged);
            // 
            // color1RadioBtn
            // 
            this.color1RadioBtn.CheckedDisableImage = null;
            this.color1RadioBtn.CheckedDownImage = null;
            this.color1RadioBtn.CheckedOverImage = null;
            this.color1RadioBtn.CheckedUpImage = null;
            this.color1RadioBtn.DisableCommonCursor = false;
            this.color1RadioBtn.DisableImage = null;
            this.color1RadioBtn.DownImage = null;
            resources.ApplyResources(this.color1RadioBtn, "color1RadioBtn");
            this.color1RadioBtn.Name = "color1RadioBtn";
            this.color1RadioBtn.OverImage = null;
            this.color1RadioBtn.UpImage = null;
            this.color1RadioBtn.UseVisualStyleBackColor = true;
            this.color1RadioBtn.CheckedChanged += new System.EventHandler(this.color1RadioBtn_CheckedChanged);
            // 
            // unitPanel
            // 
            this.unitPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unitPanel, "unitPanel");
            this.unitPanel.Controls.Add(this.unitTextPanel);
            this.unitPanel.Controls.Add(this.unitAttachRadioBtn);
            this.unitPanel.Controls.Add(this.unitDetachRadioBtn);
            this.unitPanel.Name = "unitPanel";
            // 
            // unitTextPanel
            // 
            resources.ApplyResources(this.unitTextPanel, "unitTextPanel");
            this.unitTextPanel.Controls.Add(this.unitTextBox);
            this.unitTextPanel.Name = "unitTextPanel";
            // 
            // unitTextBox
            // 
            this.unitTextBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.unitTextBox, "unitTextBox");
            this.unitTextBox.Name = "unitTextBox";
            this.unitTextBox.Leave += new System.EventHandler(this.unitTextBox_Leave);
            // 
            // unitAttachRadioBtn
            // 
            this.unitAttachRadioBtn.CheckedDisableImage = null;
            this.unitAttachRadioBtn.CheckedDownImage = null;
            this.unitAttachRadioBtn.CheckedOverImage = null;
            this.unitAttachRadioBtn.CheckedUpImage = null;
            this.unitAttachRadioBtn.DisableCommonCursor = false;
            this.unitAttachRadioBtn.DisableImage = null;
            this.unitAttachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("unitAttachRadioBtn.DownImage")));
            resources.ApplyResources(this.unitAttachRadioBtn, "unitAttachRadioBtn");
            this.unitAttachRadioBtn.Name = "unitAttachRadioBtn";
            this.unitAttachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("unitAttachRadioBtn.OverImage")));
            this.unitAttachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("unitAttachRadioBtn.UpImage")));
            this.unitAttachRadioBtn.UseVisualStyleBackColor = true;
            this.unitAttachRadioBtn.Click += new System.EventHandler(this.unitAttachRadioBtn_Click);
            // 
            // unitDetachRadioBtn
            // 
            this.unitDetachRadioBtn.CheckedDisableImage = null;
            this.unitDetachRadioBtn.CheckedDownImage = null;
            this.unitDetachRadioBtn.CheckedOverImage = null;
            this.unitDetachRadioBtn.CheckedUpImage = null;
            this.unitDetachRadioBtn.DisableCommonCursor = false;
            this.unitDetachRadioBtn.DisableImage = null;
            this.unitDetachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("unitDetachRadioBtn.DownImage")));
            resources.ApplyResources(this.unitDetachRadioBtn, "unitDetachRadioBtn");
            this.unitDetachRadioBtn.Name = "unitDetachRadioBtn";
            this.unitDetachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("unitDetachRadioBtn.OverImage")));
            this.unitDetachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("unitDetachRadioBtn.UpImage")));
            this.unitDetachRadioBtn.UseVisualStyleBackColor = true;
            this.unitDetachRadioBtn.Click += new System.EventHandler(this.unitDetachRadioBtn_Click);
            // 
            // barPanel
            // 
            this.barPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.barPanel, "barPanel");
            this.barPanel.Controls.Add(this.thickRadioBtn);
            this.barPanel.Controls.Add(this.normalRadioBtn);
            this.barPanel.Controls.Add(this.thinRadioBtn);
            this.barPanel.Name = "barPanel";
            // 
            // thickRadioBtn
            // 
            this.thickRadioBtn.CheckedDisableImage = null;
            this.thickRadioBtn.CheckedDownImage = null;
            this.thickRadioBtn.CheckedOverImage = null;
            this.thickRadioBtn.CheckedUpImage = null;
            this.thickRadioBtn.DisableCommonCursor = false;
            this.thickRadioBtn.DisableImage = null;
            this.thickRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("thickRadioBtn.DownImage")));
            resources.ApplyResources(this.thickRadioBtn, "thickRadioBtn");
            this.thickRadioBtn.Name = "thickRadioBtn";
            this.thickRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("thickRadioBtn.OverImage")));
            this.thickRadioBtn.Tag = "";
            this.thickRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("thickRadioBtn.UpImage")));
            this.thickRadioBtn.UseVisualStyleBackColor = true;
            this.thickRadioBtn.CheckedChanged += new System.EventHandler(this.thickRadioBtn_CheckedChanged);
            // 
            // normalRadioBtn
            // 
            this.normalRadioBtn.CheckedDisableImage = null;
            this.normalRadioBtn.CheckedDownImage = null;
            this.normalRadioBtn.CheckedOverImage = null;
            this.normalRadioBtn.CheckedUpImage = null;
            this.normalRadioBtn.DisableCommonCursor = false;
            this.normalRadioBtn.DisableImage = null;
            this.normalRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("normalRadioBtn.DownImage")));
            resources.ApplyResources(this.normalRadioBtn, "normalRadioBtn");
            this.normalRadioBtn.Name = "normalRadioBtn";
            this.normalRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("normalRadioBtn.OverImage")));
            this.normalRadioBtn.Tag = "";
            this.normalRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("normalRadioBtn.UpImage")));
            this.normalRadioBtn.UseVisualStyleBackColor = true;
            this.normalRadioBtn.CheckedChanged += new System.EventHandler(this.normalRadioBtn_CheckedChanged);
            // 
            // thinRadioBtn
            // 
            this.thinRadioBtn.CheckedDisableImage = null;
            this.thinRadioBtn.CheckedDownImage = null;
            this.thinRadioBtn.CheckedOverImage = null;
            this.thinRadioBtn.CheckedUpImage = null;
            this.thinRadioBtn.DisableCommonCursor = false;
            this.thinRadioBtn.DisableImage = null;
            this.thinRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("thinRadioBtn.DownImage")));
            resources.ApplyResources(this.thinRadioBtn, "thinRadioBtn");
            this.thinRadioBtn.Name = "thinRadioBtn";
            this.thinRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("thinRadioBtn.OverImage")));
            this.thinRadioBtn.Tag = "";
            this.thinRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("thinRadioBtn.UpImage")));
            this.thinRadioBtn.UseVisualStyleBackColor = true;
            this.thinRadioBtn.CheckedChanged += new System.EventHandler(this.thinRadioBtn_CheckedChanged);
            // 
            // lineMarkerPanel
            // 
            this.lineMarkerPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lineMarkerPanel, "lineMarkerPanel");
            this.lineMarkerPanel.Controls.Add(this.pictureBox2);
            this.lineMarkerPanel.Controls.Add(this.pictureBox1);
            this.lineMarkerPanel.Controls.Add(this.markerPanel);
            this.lineMarkerPanel.Controls.Add(this.linePanel);
            this.lineMarkerPanel.Name = "lineMarkerPanel";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // markerPanel
            // 
            this.markerPanel.Controls.Add(this.markerDetachRadioBtn);
            this.markerPanel.Controls.Add(this.markerAttachRadioBtn);
            resources.ApplyResources(this.markerPanel, "markerPanel");
            this.markerPanel.Name = "markerPanel";
            // 
            // markerDetachRadioBtn
            // 
            this.markerDetachRadioBtn.CheckedDisableImage = null;
            this.markerDetachRadioBtn.CheckedDownImage = null;
            this.markerDetachRadioBtn.CheckedOverImage = null;
            this.markerDetachRadioBtn.CheckedUpImage = null;
            this.markerDetachRadioBtn.DisableCommonCursor = false;
            this.markerDetachRadioBtn.DisableImage = null;
            this.markerDetachRadioBtn.DownImage = null;
            resources.ApplyResources(this.markerDetachRadioBtn, "markerDetachRadioBtn");
            this.markerDetachRadioBtn.Name = "markerDetachRadioBtn";
            this.markerDetachRadioBtn.OverImage = null;
            this.markerDetachRadioBtn.UpImage = null;
            this.markerDetachRadioBtn.UseVisualStyleBackColor = true;
            this.markerDetachRadioBtn.CheckedChanged += new System.EventHandler(this.markerDetachRadioBtn_CheckedChanged);
            // 
            // markerAttachRadioBtn
            // 
            this.markerAttachRadioBtn.CheckedDisableImage = null;
            this.markerAttachRadioBtn.CheckedDownImage = null;
            this.markerAttachRadioBtn.CheckedOverImage = null;
            this.markerAttachRadioBtn.CheckedUpImage = null;
            this.markerAttachRadioBtn.DisableCommonCursor = false;
            this.markerAttachRadioBtn.DisableImage = null;
            this.markerAttachRadioBtn.DownImage = null;
            resources.ApplyResources(this.markerAttachRadioBtn, "markerAttachRadioBtn");
            this.markerAttachRadioBtn.Name = "markerAttachRadioBtn";
            this.markerAttachRadioBtn.OverImage = null;
            this.markerAttachRadioBtn.UpImage = null;
            this.markerAttachRadioBtn.UseVisualStyleBackColor = true;
            // 
            // linePanel
            // 
            this.linePanel.Controls.Add(this.lineDetachRadioBtn);
            this.linePanel.Controls.Add(this.lineAttachRadioBtn);
            resources.ApplyResources(this.linePanel, "linePanel");
            this.linePanel.Name = "linePanel";
            // 
            // lineDetachRadioBtn
            // 
            this.lineDetachRadioBtn.CheckedDisableImage = null;
            this.lineDetachRadioBtn.CheckedDownImage = null;
            this.lineDetachRadioBtn.CheckedOverImage = null;
            this.lineDetachRadioBtn.CheckedUpImage = null;
            this.lineDetachRadioBtn.DisableCommonCursor = false;
            this.lineDetachRadioBtn.DisableImage = null;
            this.lineDetachRadioBtn.DownImage = null;
            resources.ApplyResources(this.lineDetachRadioBtn, "lineDetachRadioBtn");
            this.lineDetachRadioBtn.Name = "lineDetachRadioBtn";
            this.lineDetachRadioBtn.OverImage = null;
            this.lineDetachRadioBtn.UpImage = null;
            this.lineDetachRadioBtn.UseVisualStyleBackColor = true;
            this.lineDetachRadioBtn.CheckedChanged += new System.EventHandler(this.lineDetachRadioBtn_CheckedChanged);
            // 
            // lineAttachRadioBtn
            // 
            this.lineAttachRadioBtn.CheckedDisableImage = null;
            this.lineAttachRadioBtn.CheckedDownImage = null;
            this.lineAttachRadioBtn.CheckedOverImage = null;
            this.lineAttachRadioBtn.CheckedUpImage = null;
            this.lineAttachRadioBtn.DisableCommonCursor = false;
            this.lineAttachRadioBtn.DisableImage = null;
            this.lineAttachRadioBtn.DownImage = null;
            resources.ApplyResources(this.lineAttachRadioBtn, "lineAttachRadioBtn");
            this.lineAttachRadioBtn.Name = "lineAttachRadioBtn";
            this.lineAttachRadioBtn.OverImage = null;
            this.lineAttachRadioBtn.UpImage = null;
            this.lineAttachRadioBtn.UseVisualStyleBackColor = true;
            // 
            // showDataPanel
            // 
            this.showDataPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.showDataPanel, "showDataPanel");
            this.showDataPanel.Controls.Add(this.dataDetachRadioBtn);
            this.showDataPanel.Controls.Add(this.dataAttachRadioBtn);
            this.showDataPanel.Name = "showDataPanel";
            // 
            // dataDetachRadioBtn
            // 
            this.dataDetachRadioBtn.CheckedDisableImage = null;
            this.dataDetachRadioBtn.CheckedDownImage = null;
            this.dataDetachRadioBtn.CheckedOverImage = null;
            this.dataDetachRadioBtn.CheckedUpImage = null;
            this.dataDetachRadioBtn.DisableCommonCursor = false;
            this.dataDetachRadioBtn.DisableImage = null;
            this.dataDetachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("dataDetachRadioBtn.DownImage")));
            resources.ApplyResources(this.dataDetachRadioBtn, "dataDetachRadioBtn");
            this.dataDetachRadioBtn.Name = "dataDetachRadioBtn";
            this.dataDetachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("dataDetachRadioBtn.OverImage")));
            this.dataDetachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("dataDetachRadioBtn.UpImage")));
            this.dataDetachRadioBtn.UseVisualStyleBackColor = true;
            // 
            // dataAttachRadioBtn
            // 
            this.dataAttachRadioBtn.CheckedDisableImage = null;
            this.dataAttachRadioBtn.CheckedDownImage = null;
            this.dataAttachRadioBtn.CheckedOverImage = null;
            this.dataAttachRadioBtn.CheckedUpImage = null;
            this.dataAttachRadioBtn.DisableCommonCursor = false;
            this.dataAttachRadioBtn.DisableImage = null;
            this.dataAttachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("dataAttachRadioBtn.DownImage")));
            resources.ApplyResources(this.dataAttachRadioBtn, "dataAttachRadioBtn");
            this.dataAttachRadioBtn.Name = "dataAttachRadioBtn";
            this.dataAttachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("dataAttachRadioBtn.OverImage")));
            this.dataAttachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("dataAttachRadioBtn.UpImage")));
            this.dataAttachRadioBtn.UseVisualStyleBackColor = true;
            this.dataAttachRadioBtn.CheckedChanged += new System.EventHandler(this.dataAttachRadioBtn_CheckedChanged);
            // 
            // legendPanel
            // 
            this.legendPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.legendPanel, "legendPanel");
            this.legendPanel.Controls.Add(this.legendAttachRadioBtn);
            this.legendPanel.Controls.Add(this.legendDetachRadioBtn);
            this.legendPanel.Name = "legendPanel";
            // 
            // legendAttachRadioBtn
            // 
            this.legendAttachRadioBtn.CheckedDisableImage = null;
            this.legendAttachRadioBtn.CheckedDownImage = null;
            this.legendAttachRadioBtn.CheckedOverImage = null;
            this.legendAttachRadioBtn.CheckedUpImage = null;
            this.legendAttachRadioBtn.DisableCommonCursor = false;
            this.legendAttachRadioBtn.DisableImage = null;
            this.legendAttachRadioBtn.DownImage = null;
            resources.ApplyResources(this.legendAttachRadioBtn, "legendAttachRadioBtn");
            this.legendAttachRadioBtn.Name = "legendAttachRadioBtn";
            this.legendAttachRadioBtn.OverImage = null;
            this.legendAttachRadioBtn.UpImage = null;
            this.legendAttachRadioBtn.UseVisualStyleBackColor = true;
            // 
            // legendDetachRadioBtn
            // 
            this.legendDetachRadioBtn.CheckedDisableImage = null;
            this.legendDetachRadioBtn.CheckedDownImage = null;
            this.legendDetachRadioBtn.CheckedOverImage = null;
            this.legendDetachRadioBtn.CheckedUpImage = null;
            this.legendDetachRadioBtn.DisableCommonCursor = false;
            this.legendDetachRadioBtn.DisableImage = null;
            this.legendDetachRadioBtn.DownImage = null;
            resources.ApplyResources(this.legendDetachRadioBtn, "legendDetachRadioBtn");
            this.legendDetachRadioBtn.Name = "legendDetachRadioBtn";
            this.legendDetachRadioBtn.OverImage = null;
            this.legendDetachRadioBtn.UpImage = null;
            this.legendDetachRadioBtn.UseVisualStyleBackColor = true;
            this.legendDetachRadioBtn.CheckedChanged += new System.EventHandler(this.legendDetachRadioBtn_CheckedChanged);
            // 
            // multiUnitPanel
            // 
            this.multiUnitPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.multiUnitPanel, "multiUnitPanel");
            this.multiUnitPanel.Controls.Add(this.pictureBox7);
            this.multiUnitPanel.Controls.Add(this.pictureBox6);
            this.multiUnitPanel.Controls.Add(this.horzPanel);
            this.multiUnitPanel.Controls.Add(this.vertPanel);
            this.multiUnitPanel.Controls.Add(this.unitHorzTextPanel);
            this.multiUnitPanel.Controls.Add(this.unitVertTextPanel);
            this.multiUnitPanel.Name = "multiUnitPanel";
            // 
            // pictureBox7
            // 
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // horzPanel
            // 
            this.horzPanel.Controls.Add(this.unitHorzDetachRadioBtn);
            this.horzPanel.Controls.Add(this.unitHorzAttachRadioBtn);
            resources.ApplyResources(this.horzPanel, "horzPanel");
            this.horzPanel.Name = "horzPanel";
            // 
            // unitHorzDetachRadioBtn
            // 
            this.unitHorzDetachRadioBtn.CheckedDisableImage = null;
            this.unitHorzDetachRadioBtn.CheckedDownImage = null;
            this.unitHorzDetachRadioBtn.CheckedOverImage = null;
            this.unitHorzDetachRadioBtn.CheckedUpImage = null;
            this.unitHorzDetachRadioBtn.DisableCommonCursor = false;
            this.unitHorzDetachRadioBtn.DisableImage = null;
            this.unitHorzDetachRadioBtn.DownImage = null;
            resources.ApplyResources(this.unitHorzDetachRadioBtn, "unitHorzDetachRadioBtn");
            this.unitHorzDetachRadioBtn.Name = "unitHorzDetachRadioBtn";
            this.unitHorzDetachRadioBtn.OverImage = null;
            this.unitHorzDetachRadioBtn.UpImage = null;
            this.unitHorzDetachRadioBtn.UseVisualStyleBackColor = true;
            this.unitHorzDetachRadioBtn.Click += new System.EventHandler(this.unitHorzDetachRadioBtn_Click);
            // 
            // unitHorzAttachRadioBtn
            // 
            this.unitHorzAttachRadioBtn.CheckedDisableImage = null;
            this.unitHorzAttachRadioBtn.CheckedDownImage = null;
            this.unitHorzAttachRadioBtn.CheckedOverImage = null;
            this.unitHorzAttachRadioBtn.CheckedUpImage = null;
            this.unitHorzAttachRadioBtn.DisableCommonCursor = false;
            this.unitHorzAttachRadioBtn.DisableImage = null;
            this.unitHorzAttachRadioBtn.DownImage = null;
            resources.ApplyResources(this.unitHorzAttachRadioBtn, "unitHorzAttachRadioBtn");
            this.unitHorzAttachRadioBtn.Name = "unitHorzAttachRadioBtn";
            this.unitHorzAttachRadioBtn.OverImage = null;
            this.unitHorzAttachRadioBtn.UpImage = null;
            this.unitHorzAttachRadioBtn.UseVisualStyleBackColor = true;
            this.unitHorzAttachRadioBtn.Click += new System.EventHandler(this.unitHorzAttachRadioBtn_Click);
            // 
            // vertPanel
            // 
            this.vertPanel.Controls.Add(this.unitVertDetachRadioBtn);
            this.vertPanel.Controls.Add(this.unitVertAttachRadioBtn);
            resources.ApplyResources(this.vertPanel, "vertPanel");
            this.vertPanel.Name = "vertPanel";
            // 
            // unitVertDetachRadioBtn
            // 
            this.unitVertDetachRadioBtn.CheckedDisableImage = null;
            this.unitVertDetachRadioBtn.CheckedDownImage = null;
            this.unitVertDetachRadioBtn.CheckedOverImage = null;
            this.unitVertDetachRadioBtn.CheckedUpImage = null;
            this.unitVertDetachRadioBtn.DisableCommonCursor = false;
            this.unitVertDetachRadioBtn.DisableImage = null;
            this.unitVertDetachRadioBtn.DownImage = null;
            resources.ApplyResources(this.unitVertDetachRadioBtn, "unitVertDetachRadioBtn");
            this.unitVertDetachRadioBtn.Name = "unitVertDetachRadioBtn";
            this.unitVertDetachRadioBtn.OverImage = null;
            this.unitVertDetachRadioBtn.UpImage = null;
            this.unitVertDetachRadioBtn.UseVisualStyleBackColor = true;
            this.unitVertDetachRadioBtn.Click += new System.EventHandler(this.unitVertDetachRadioBtn_Click);
            // 
            // unitVertAttachRadioBtn
            // 
            this.unitVertAttachRadioBtn.CheckedDisableImage = null;
            this.unitVertAttachRadioBtn.CheckedDownImage = null;
            this.unitVertAttachRadioBtn.CheckedOverImage = null;
            this.unitVertAttachRadioBtn.CheckedUpImage = null;
            this.unitVertAttachRadioBtn.DisableCommonCursor = false;
            this.unitVertAttachRadioBtn.DisableImage = null;
            this.unitVertAttachRadioBtn.DownImage = null;
            resources.ApplyResources(this.unitVertAttachRadioBtn, "unitVertAttachRadioBtn");
            this.unitVertAttachRadioBtn.Name = "unitVertAttachRadioBtn";
            this.unitVertAttachRadioBtn.OverImage = null;
            this.unitVertAttachRadioBtn.UpImage = null;
            this.unitVertAttachRadioBtn.UseVisualStyleBackColor = true;
            this.unitVertAttachRadioBtn.Click += new System.EventHandler(this.unitVertAttachRadioBtn_Click);
            // 
            // unitHorzTextPanel
            // 
            resources.ApplyResources(this.unitHorzTextPanel, "unitHorzTextPanel");
            this.unitHorzTextPanel.Controls.Add(this.unitHorzTextBox);
            this.unitHorzTextPanel.Name = "unitHorzTextPanel";
            // 
            // unitHorzTextBox
            // 
            this.unitHorzTextBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.unitHorzTextBox, "unitHorzTextBox");
            this.unitHorzTextBox.Name = "unitHorzTextBox";
            this.unitHorzTextBox.Leave += new System.EventHandler(this.unitHorzTextBox_Leave);
            // 
            // unitVertTextPanel
            // 
            resources.ApplyResources(this.unitVertTextPanel, "unitVertTextPanel");
            this.unitVertTextPanel.Controls.Add(this.unitVertTextBox);
            this.unitVertTextPanel.Name = "unitVertTextPanel";
            // 
            // unitVertTextBox
            // 
            this.unitVertTextBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.unitVertTextBox, "unitVertTextBox");
            this.unitVertTextBox.Name = "unitVertTextBox";
            this.unitVertTextBox.Leave += new System.EventHandler(this.unitVertTextBox_Leave);
            // 
            // graphRadioBtn
            // 
            this.graphRadioBtn.Checked = true;
            this.graphRadioBtn.CheckedDisableImage = null;
            this.graphRadioBtn.CheckedDownImage = null;
            this.graphRadioBtn.CheckedOverImage = null;
            this.graphRadioBtn.CheckedUpImage = null;
            this.graphRadioBtn.DisableCommonCursor = false;
            this.graphRadioBtn.DisableImage = null;
            this.graphRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("graphRadioBtn.DownImage")));
            resources.ApplyResources(this.graphRadioBtn, "graphRadioBtn");
            this.graphRadioBtn.Name = "graphRadioBtn";
            this.graphRadioBtn.OverImage = null;
            this.graphRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("graphRadioBtn.UpImage")));
            this.graphRadioBtn.UseVisualStyleBackColor = true;
            this.graphRadioBtn.Click += new System.EventHandler(this.graphRadioBtn_Click);
            // 
            // graphPreviewWnd
            // 
            resources.ApplyResources(this.graphPreviewWnd, "graphPreviewWnd");
            this.graphPreviewWnd.Name = "graphPreviewWnd";
            // 
            // SetDetailPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.scaleRadioBtn);
            this.Controls.Add(this.graphRadioBtn);
            this.Controls.Add(this.scalePanel);
            this.Controls.Add(this.graphPanel);
            this.Controls.Add(this.graphPreviewWnd);
            this.Name = "SetDetailPage";
            this.Load += new System.EventHandler(this.SetDetailPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.scalePanel.ResumeLayout(false);
            this.minMaxPanel.ResumeLayout(false);
            this.minMaxPanel.PerformLayout();
            this.minTextPanel.ResumeLayout(false);
            this.minTextPanel.PerformLayout();
            this.maxTextPanel.ResumeLayout(false);
            this.maxTextPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.intervalPanel.ResumeLayout(false);
            this.intervalTextPanel.ResumeLayout(false);
            this.intervalTextPanel.PerformLayout();
            this.assistLinePanel.ResumeLayout(false);
            this.graphPanel.ResumeLayout(false);
            this.fontPanel.ResumeLayout(false);
            this.fontTextPanel.ResumeLayout(false);
            this.fontTextPanel.PerformLayout();
            this.colorPanel.ResumeLayout(false);
            this.unitPanel.ResumeLayout(false);
            this.unitTextPanel.ResumeLayout(false);
            this.unitTextPanel.PerformLayout();
            this.barPanel.ResumeLayout(false);
            this.lineMarkerPanel.ResumeLayout(false);
            this.lineMarkerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.markerPanel.ResumeLayout(false);
            this.linePanel.ResumeLayout(false);
            this.showDataPanel.ResumeLayout(false);
            this.legendPanel.ResumeLayout(false);
            this.multiUnitPanel.ResumeLayout(false);
            this.multiUnitPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.horzPanel.ResumeLayout(false);
            this.vertPanel.ResumeLayout(false);
            this.unitHorzTextPanel.ResumeLayout(false);
            this.unitHorzTextPanel.PerformLayout();
            this.unitVertTextPanel.ResumeLayout(false);
            this.unitVertTextPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        #region -- Members --
        /// <summary>
        /// Composite format string "{0:" + GraphData.FormatString + "}". string.Format applies that
        /// format section to argument 0, so every scale value shown in the min, max and interval
        /// boxes uses the same number format.
        /// </summary>
        private string formatString = "{0:" + GraphData.FormatString + "}";
        #endregion

        #region -- Constructor/Destructor --
        /// <summary>
        /// Creates the controls and then sets the preview's StepNum. This order matters because
        /// graphPreviewWnd only exists once InitializeComponent has run.
        /// </summary>
        public SetDetailPage()
        {
            this.InitializeComponent();

            this.graphPreviewWnd.StepNum = 5;
        }
        #endregion

        #region -- Event Handler --
        /// <summary>
        /// Runs once the page loads, when GraphData and GraphNaviForm can be read. It gives the
        /// preview the graph data and output size, copies images and tags onto the buttons, narrows
        /// the numeric ranges and subscribes to redraw errors.
        /// </summary>
        private void SetDetailPage_Load(object sender, EventArgs e)
        {
            this.graphPreviewWnd.GraphData = this.GraphData;
            this.graphPreviewWnd.OutputSize = this.GraphNaviForm.OutputSize;

            // A second resource manager for this page type, used to fetch already stored images by
            // their resource names.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetDetailPage));
            // The designer leaves most attach/detach pairs without images. This block and the ones
            // below give them the unit pair's up, over and down images so all pairs look the same.
            this.lineAttachRadioBtn.UpImage = ((Image)(resources.GetObject("unitAttachRadioBtn.UpImage")));
            this.lineAttachRadioBtn.OverImage = ((Image)(resources.GetObject("unitAttachRadioBtn.OverImage")));
            this.lineAttachRadioBtn.DownImage = ((Image)(resources.GetObject("unitAttachRadioBtn.DownImage")));
            this.lineDetachRadioBtn.UpImage = ((Image)(resources.GetObject("unitDetachRadioBtn.UpImage")));
            this.lineDetachRadioBtn.OverImage = ((Image)(resources.GetObject("unitDetachRadioBtn.OverImage")));
            this.lineDetachRadioBtn.DownImage = ((Image)(resources.GetObject("unitDetachRadioBtn.DownImage")));

            this.markerAttachRadioBtn.UpImage = ((Image)(resources.GetObject("unitAttachRadioBtn.UpImage")));
            this.markerAttachRadioBtn.OverImage = ((Image)(resources.GetObject("unitAttachRadioBtn.OverImage")));
            this.markerAttachRadioBtn.DownImage = ((Image)(resources.GetObject("unitAttachRadioBtn.DownImage")));
            this.markerDetachRadioBtn.UpImage = ((Image)(resources.GetObject("unitDetachRadioBtn.UpImage")));
            this.markerDetachRadioBtn.OverImage = ((Image)(resources.GetObject("unitDetachRadioBtn.OverImage")));
            this.markerDetachRadioBtn.DownImage = ((Image)(resources.GetObject("unitDetachRadioBtn.DownImage")));

            this.legendAttachRadioBtn.UpImage = ((Image)(resources.GetObject("unitAttachRadioBtn.UpImage")));
            this.legendAttachRadioBtn.OverImage = ((Image)(resources.GetObject("unitAttachRadioBtn.OverImage")));
            this.legendAttachRadioBtn.DownImage = ((Image)(resources.GetObject("unitAttachRadioBtn.DownImage")));
            this.legendDetachRadioBtn.UpImage = ((Image)(resources.GetObject("unitDetachRadioBtn.UpImage")));
            this.legendDetachRadioBtn.OverImage = ((Image)(resources.GetObject("unitDetachRadioBtn.OverImage")));
            this.legendDetachRadioBtn.DownImage = ((Image)(resources.GetObject("unitDetachRadioBtn.DownImage")));

            this.assistAttachRadioBtn.UpImage = ((Image)(resources.GetObject("unitAttachRadioBtn.UpImage")));
            this.assistAttachRadioBtn.OverImage = ((Image)(resources.GetObject("unitAttachRadioBtn.OverImage")));
            this.assistAttachRadioBtn.DownImage = ((Image)(resources.GetObject("unitAttachRadioBtn.DownImage")));
            this.assistDetachRadioBtn.UpImage = ((Image)(resources.GetObject("unitDetachRadioBtn.UpImage")));
            this.assistDetachRadioBtn.OverImage = ((Image)(resources.GetObject("unitDetachRadioBtn.OverImage")));
            this.assistDetachRadioBtn.DownImage = ((Image)(resources.GetObject("unitDetachRadioBtn.DownImage")));

            // The other text panels reuse the font size panel's background image as their input
            // frame.
            this.unitTextPanel.BackgroundImage = ((Image)(resources.GetObject("fontTextPanel.BackgroundImage")));
            this.maxTextPanel.BackgroundImage = ((Image)(resources.GetObject("fontTextPanel.BackgroundImage")));
            this.minTextPanel.BackgroundImage = ((Image)(resources.GetObject("fontTextPanel.BackgroundImage")));
            this.intervalTextPanel.BackgroundImage = ((Image)(resources.GetObject("fontTextPanel.BackgroundImage")));

            this.unitVertAttachRadioBtn.UpImage = ((Image)(resources.GetObject("unitAttachRadioBtn.UpImage")));
            this.unitVertAttachRadioBtn.OverImage = ((Image)(resources.GetObject("unitAttachRadioBtn.OverImage")));
            this.unitVertAttachRadioBtn.DownImage = ((Image)(resources.GetObject("unitAttachRadioBtn.DownImage")));
            this.unitVertDetachRadioBtn.UpImage = ((Image)(resources.GetObject("unitDetachRadioBtn.UpImage")));
            this.unitVertDetachRadioBtn.OverImage = ((Image)(resources.GetObject("unitDetachRadioBtn.OverImage")));
            this.unitVertDetachRadioBtn.DownImage = ((Image)(resources.GetObject("unitDetachRadioBtn.DownImage")));

            this.unitHorzAttachRadioBtn.UpImage = ((Image)(resources.GetObject("unitAttachRadioBtn.UpImage")));
            this.unitHorzAttachRadioBtn.OverImage = ((Image)(resources.GetObject("unitAttachRadioBtn.OverImage")));
            this.unitHorzAttachRadioBtn.DownImage = ((Image)(resources.GetObject("unitAttachRadioBtn.DownImage")));
            this.unitHorzDetachRadioBtn.UpImage = ((Image)(resources.GetObject("unitDetachRadioBtn.UpImage")));
            this.unitHorzDetachRadioBtn.OverImage = ((Image)(resources.GetObject("unitDetachRadioBtn.OverImage")));
            this.unitHorzDetachRadioBtn.DownImage = ((Image)(resources.GetObject("unitDetachRadioBtn.DownImage")));

            this.unitVertTextPanel.BackgroundImage = ((Image)(resources.GetObject("fontTextPanel.BackgroundImage")));
            this.unitHorzTextPanel.BackgroundImage = ((Image)(resources.GetObject("fontTextPanel.BackgroundImage")));



            // Each colour and bar width button carries the enum value it stands for in its Tag.
            this.color1RadioBtn.Tag = GraphData.ColorType.Type1;
            this.color2RadioBtn.Tag = GraphData.ColorType.Type2;
            this.color3RadioBtn.Tag = GraphData.ColorType.Type3;
            this.color4RadioBtn.Tag = GraphData.ColorType.Type4;
            this.thinRadioBtn.Tag = GraphData.BarWidthType.Thin;
            this.normalRadioBtn.Tag = GraphData.BarWidthType.Normal;
            this.thickRadioBtn.Tag = GraphData.BarWidthType.Thick;

            // Max and min boxes accept only values within GraphData's scale data range, replacing
            // the designer's 0 to 100.
            maxNumTextBox.MaxValue = GraphData.ScaleMaxDataValue;
            maxNumTextBox.MinValue = GraphData.ScaleMinDataValue;

            minNumTextBox.MaxValue = GraphData.ScaleMaxDataValue;
            minNumTextBox.MinValue = GraphData.ScaleMinDataValue;

            // Only the interval's upper bound is replaced; its lower bound stays at the designer
            // value of 0. intervalNumTextBox_Leave separately rejects values of 0 or less.
            intervalNumTextBox.MaxValue = GraphData.ScaleMaxDataValue;

            // When the graph data reports a redraw by error, the scale boxes are filled again from
            // the current scale through Redrawed.
            this.GraphData.RedrawedByError += this.Redrawed;
        }
        #endregion

        #region -- Functions --
        /// <summary>
        /// Called each time the wizard shows this page. It fills both panels from GraphData first,
        /// because that sets which sub-panels are visible and the stacking below depends on it.
        /// </summary>
        internal override void OnPageActivated()
        {
            this.InitGraphTab();
            this.InitScaleTab();

            // Both panels are made visible before stacking because a WinForms child reports
            // Visible as false while its parent is hidden, which would skew the stacking.
            this.graphPanel.Visible = true;
            this.scalePanel.Visible = true;
            
            // LineUpControlVertical returns a bottom coordinate for each panel's children, and
            // that value is used as the panel's new height.
            int graphPanelymax = LineUpControlVertical(this.graphPanel.Controls, 0);
            int scalePanelymax = LineUpControlVertical(this.scalePanel.Controls, 0);
            
            // ControlCollectionのサイズが正しく返ってこないのでこれで帳尻を合わせる
            if (graphPanelymax != 0 )
            {
                // A result of 0 leaves the designer height in place; otherwise the panel height
                // becomes that value plus one pixel, for example 240 becomes 241.
                graphPanel.Size = new System.Drawing.Size(graphPanel.Size.Width, graphPanelymax + 1);
            }
            if (scalePanelymax != 0)
            {
                scalePanel.Size = new System.Drawing.Size(scalePanel.Size.Width, scalePanelymax + 1);
            }

            // Every activation opens on the graph tab, whichever tab was showing before.
            this.graphRadioBtn.Checked = true;
            this.scaleRadioBtn.Checked = false;

            this.graphPanel.Visible = true;
            this.scalePanel.Visible = false;

            // S5でのグラフ種別が円グラフの場合は表示しない
            this.scaleRadioBtn.Visible = (this.GraphData.GraphType !=
                GraphData.GraphObjectType.Pie);

            // Called last so the colour buttons match the current graph type and 3D setting.
            this.SetColorBtnImages();
        }

        /// <summary>
        /// Picks a resource name prefix from the graph type and loads images for the four colour
        /// buttons. Graph types not listed in the switch keep an empty prefix and leave the images
        /// unchanged. use3d is set only for Bar, Band, Pie and Stack.
        /// </summary>
        private void SetColorBtnImages()
        {
            bool use3d = false;
            string graphColorResourceString = "";
            switch (this.GraphData.GraphType)
            {
                case GraphData.GraphObjectType.Bar:
                    graphColorResourceString = "S5_bar_color";
                    use3d = true;
                    break;
                case GraphData.GraphObjectType.Band:
                    graphColorResourceString = "S5_column_color";
                    use3d = true;
                    break;
                case GraphData.GraphObjectType.Pie:
                    graphColorResourceString = "S5_cicle_color";
                    use3d = true;
                    break;
                case GraphData.GraphObjectType.Line:
                    graphColorResourceString = "S5_line_color";
                    break;
                case GraphData.GraphObjectType.Stack:
                    graphColorResourceString = "S5_pile_color";
                    use3d = true;
                    break;
                case GraphData.GraphObjectType.Radar:
                    graphColorResourceString = "S5_radar_color";
                    break;
                case GraphData.GraphObjectType.Histogram:
                    graphColorResourceString = "S5_bar-line_color";
                    break;
                case GraphData.GraphObjectType.PopulationPyramid:
                    graphColorResourceString = "S5_pyramid_color";
                    break;
            }

            if (graphColorResourceString != string.Empty)
            {
                // The colour images are read from DummyFormStep5's resources, not from this
                // page's.
                ComponentResourceManager resources = new ComponentResourceManager(typeof(DummyFormStep5));

                // Only ImageButton children of colorPanel are handled. Each one is matched by Name
                // to pattern digit 1 to 4, and any other name is skipped.
                foreach (Control controlBtn in this.colorPanel.Controls)
                {
                    ImageButton imgBtn = controlBtn as ImageButton;
                    if (imgBtn != null)
                    {
                        string patternStr = "";
                        if (imgBtn.Name == "color1RadioBtn")
                        {
                            patternStr = "1";
                        }
                        else if (imgBtn.Name == "color2RadioBtn")
                        {
                            patternStr = "2";
                        }
                        else if (imgBtn.Name == "color3RadioBtn")
                        {
                            patternStr = "3";
                        }
                        else if (imgBtn.Name == "color4RadioBtn")
                        {
                            patternStr = "4";
                        }

                        if (patternStr != string.Empty)
                        {
                            // For example, Bar with ThreeDimension on gives "S5_bar_color1-3D" for
                            // button 1 and "S5_bar_color2" for button 2. The over and down images
                            // add "_f2" and "_f3" to that name.
                            string targetResourceStr = graphColorResourceString + patternStr;
                            if (patternStr == "1")
                            {
                                if (use3d && GraphData.ThreeDimension)
                                {
                                    targetResourceStr += "-3D";
                                }
                            }
                            imgBtn.UpImage = ((Image)(resources.GetObject(targetResourceStr)));
                            imgBtn.OverImage = ((Image)(resources.GetObject(targetResourceStr + "_f2")));
                            imgBtn.DownImage = ((Image)(resources.GetObject(targetResourceStr + "_f3")));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the visibility of each graph panel section from GraphState.AttrFlag bits. It then
        /// checks the radio buttons and fills the text boxes from GraphData. Checking a button in
        /// code raises CheckedChanged but not Click, so the unit Click handlers and their flags are
        /// not run here.
        /// </summary>
        private void InitGraphTab()
        {
            // For Histogram the single unit panel is hidden and multiUnitPanel, with separate
            // horizontal and vertical units, is shown instead.
            this.unitPanel.Visible = ((GraphState.AttrFlag & TelbeRo.Cube.Common.Graph.States.AttributeFlag.Unit) != 0) && (GraphData.GraphType != GraphData.GraphObjectType.Histogram);
            this.colorPanel.Visible = ((GraphState.AttrFlag & TelbeRo.Cube.Common.Graph.States.AttributeFlag.SelectColor) != 0);
            this.barPanel.Visible = ((GraphState.AttrFlag & TelbeRo.Cube.Common.Graph.States.AttributeFlag.BarType) != 0);
            this.showDataPanel.Visible = ((GraphState.AttrFlag & TelbeRo.Cube.Common.Graph.States.AttributeFlag.ShowDataInside) != 0);
            this.lineMarkerPanel.Visible = ((GraphState.AttrFlag & TelbeRo.Cube.Common.Graph.States.AttributeFlag.LineMarker) != 0);
            this.multiUnitPanel.Visible = this.GraphData.GraphType == GraphData.GraphObjectType.Histogram;
            
            // Despite its name, this flag decides whether legendPanel is shown. When the
            // HideLegends bit is set and the type is not Picture, the panel stays visible only
            // when exactly one item list is empty. For example, 3 horizontal items and 0 vertical
            // shows it, while 3 and 2, or 0 and 0, hide it.
            bool hideLegends = ((GraphState.AttrFlag & TelbeRo.Cube.Common.Graph.States.AttributeFlag.HideLegends) != 0);
            if (hideLegends && GraphData.GraphType != GraphData.GraphObjectType.Picture)
            {
                if (GraphData.ItemListHorz.Count > 0 && GraphData.ItemListVert.Count > 0)
                {
                    hideLegends = false;
                }
                else if (GraphData.ItemListHorz.Count == 0 && GraphData.ItemListVert.Count == 0)
                {
                    hideLegends = false;
                }
            }
            this.legendPanel.Visible = hideLegends;

            this.fontSizeNumTextBox.Text = this.GraphData.FontSize.ToString();

            // A null or empty Unit checks the detach buttons; otherwise the attach buttons are
            // checked and both the plain and vertical text boxes show the same Unit text.
            if (string.IsNullOrEmpty(this.GraphData.Unit))
            {
                unitDetachRadioBtn.Checked = true;
                // 縦棒用も
                unitVertDetachRadioBtn.Checked = true;
            }
            else
            {
                unitAttachRadioBtn.Checked = true;
                unitTextBox.Text = this.GraphData.Unit;
                // 縦棒用も
                unitVertAttachRadioBtn.Checked = true;
                unitVertTextBox.Text = this.GraphData.Unit;
            }

            // 主に帯グラフの横棒用
            if (string.IsNullOrEmpty(this.GraphData.HistHorzUnit))
            {
                unitHorzDetachRadioBtn.Checked = true;
            }
            else
            {
                unitHorzAttachRadioBtn.Checked = true;
                unitHorzTextBox.Text = this.GraphData.HistHorzUnit;
            }

            // Any pattern other than Type2, Type3 or Type4 selects colour button 1. Checking a
            // button raises its CheckedChanged handler, which writes the same pattern back.
            if (this.GraphData.ColorPattern == GraphData.ColorType.Type2)
            {
                this.color2RadioBtn.Checked = true;
            }
            else if (this.GraphData.ColorPattern == GraphData.ColorType.Type3)
            {
                this.color3RadioBtn.Checked = true;
            }
            else if (this.GraphData.ColorPattern == GraphData.ColorType.Type4)
            {
                this.color4RadioBtn.Checked = true;
            }
            else
            {
                this.color1RadioBtn.Checked = true;
            }
            
            // Any width other than Thin or Thick selects the normal button.
            if(this.GraphData.BarWidth == GraphData.BarWidthType.Thin)
            {
                this.thinRadioBtn.Checked = true;
            }
            else if(this.GraphData.BarWidth == GraphData.BarWidthType.Thick)
            {
                this.thickRadioBtn.Checked = true;
            }
            else
            {
                this.normalRadioBtn.Checked = true;
            }
            
            // These programmatic checks raise the paired CheckedChanged handler only when the
            // button's state actually changes. That handler writes the same value back and
            // invalidates the preview.
            if(this.GraphData.DataInsideVisible)
            {
                this.dataAttachRadioBtn.Checked = true;
            }
            else
            {
                this.dataDetachRadioBtn.Checked = true;
            }
            
            if(this.GraphData.LineVisible)
            {
                this.lineAttachRadioBtn.Checked = true;
            }
            else
            {
                this.lineDetachRadioBtn.Checked = true;
            }
            
            if(this.GraphData.MarkerVisible)
            {
                this.markerAttachRadioBtn.Checked = true;
            }
            else
            {
                this.markerDetachRadioBtn.Checked = true;
            }
            
            if(this.GraphData.LegendVisible)
            {
                this.legendAttachRadioBtn.Checked = true;
            }
            else
            {
                this.legendDetachRadioBtn.Checked = true;
            }
        }

        /// <summary>
        /// Sets the scale panel section visibility from AttrFlag bits, checks the interval mode and
        /// assist line buttons, and fills the number boxes. Checking manualRadioBtn in code does
        /// not run its Click handler, so manualIntervalBtnChecked is left as it was.
        /// </summary>
        private void InitScaleTab()
        {
            this.minMaxPanel.Visible = ((GraphState.AttrFlag & TelbeRo.Cube.Common.Graph.States.AttributeFlag.ManualMinMax) != 0);
            this.intervalPanel.Visible = ((GraphState.AttrFlag & TelbeRo.Cube.Common.Graph.States.AttributeFlag.ManualInterval) != 0);
            this.assistLinePanel.Visible = ((GraphState.AttrFlag & TelbeRo.Cube.Common.Graph.States.AttributeFlag.AssistLine) != 0);

            if(this.GraphData.AutoInterval)
            {
                this.autoRadioBtn.Checked = true;
            }
            else
            {
                this.manualRadioBtn.Checked = true;
            }

            if(this.GraphData.AssistLineVisible)
            {
                this.assistAttachRadioBtn.Checked = true;
            }
            else
            {
                this.assistDetachRadioBtn.Checked = true;
            }

            // Histogram and PopulationPyramid skip this, so their min, max and interval boxes keep
            // whatever text they already had.
            if (GraphData.GraphType != GraphData.GraphObjectType.Histogram
                && GraphData.GraphType != GraphData.GraphObjectType.PopulationPyramid)
            {
                this.InitNumTextBox();
            }
        }

        /// <summary>
        /// 最大値、最小値、間隔の入力欄の値をデータに合わせて表示する
        /// 自動の場合は自動で値を算出して適正値を表示する
        /// </summary>
        private void InitNumTextBox()
        {
            // In auto mode the recalculated scale limits are shown and also copied into MaxValue
            // and MinValue. This lets the Leave handlers compare later input against the numbers
            // the user actually sees. AutoMinMax itself stays unchanged here.
            if (this.GraphData.AutoMinMax)
            {
                maxNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.ScaleMaxValue);
                this.GraphData.MaxValue = this.GraphData.State.Scale.ScaleMaxValue;
                minNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.ScaleMinValue);
                this.GraphData.MinValue = this.GraphData.State.Scale.ScaleMinValue;
            }
            else
            {
                maxNumTextBox.Text = string.Format(formatString, this.GraphData.MaxValue);
                minNumTextBox.Text = string.Format(formatString, this.GraphData.MinValue);
            }

            // The interval follows the same rule: in auto mode the calculated interval is shown
            // and stored; otherwise the stored manual interval is shown.
            if (this.GraphData.AutoInterval)
            {
                intervalNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.Interval);
                this.GraphData.Interval = this.GraphData.State.Scale.Interval;
            }
            else
            {
                intervalNumTextBox.Text = string.Format(formatString, this.GraphData.Interval);
            }
        }

        #region -- 共通 --
        /// <summary>
        /// Tab switching only swaps which panel is visible; it changes no graph data.
        /// </summary>
        private void graphRadioBtn_Click(object sender, EventArgs e)
        {
            this.scalePanel.Visible = false;
            this.graphPanel.Visible = true;
        }

        private void scaleRadioBtn_Click(object sender, EventArgs e)
        {
            this.graphPanel.Visible = false;
            this.scalePanel.Visible = true;
        }

        #endregion

        #region -- Tab - graph --

        #region -- Field Size --
        /// <summary>
        /// IntTextUpDown steps the font size text down. The result is parsed as an integer and
        /// stored before the preview repaints.
        /// </summary>
        private void smallImageButton_Click(object sender, EventArgs e)
        {
            IntTextUpDown(this.fontSizeNumTextBox, false);
            GraphData.FontSize = int.Parse(this.fontSizeNumTextBox.Text);
            this.graphPreviewWnd.Invalidate();
        }

        private void largeImageButton_Click(object sender, EventArgs e)
        {
            IntTextUpDown(this.fontSizeNumTextBox, true);
            GraphData.FontSize = int.Parse(this.fontSizeNumTextBox.Text);
            this.graphPreviewWnd.Invalidate();
        }

        /// <summary>
        /// Writes the typed font size only when it differs from the stored one, so leaving the box
        /// unchanged causes no repaint. int.Parse throws if the text is not an integer.
        /// </summary>
        private void fontSizeNumTextBox_Leave(object sender, EventArgs e)
        {
            int inputValue = int.Parse(this.fontSizeNumTextBox.Text);
            if (GraphData.FontSize != inputValue)
            {
                GraphData.FontSize = inputValue;
                this.graphPreviewWnd.Invalidate();
            }
        }
        #endregion

        #region -- 単位 --

        private void unitDetachRadioBtn_Click(object sender, EventArgs e)
        {
            // The plain and vertical unit handlers both pass unitAttachBtnChecked and both write
            // GraphData.Unit; only the horizontal handlers use HistHorzUnit.
            DetachUnit(unitTextBox, ref unitAttachBtnChecked);
        }

        private void unitAttachRadioBtn_Click(object sender, EventArgs e)
        {
            AttachUnit(unitTextBox, ref unitAttachBtnChecked);
        }

        private void unitTextBox_Leave(object sender, EventArgs e)
        {
            FinishUnitEdit(unitTextBox, unitAttachRadioBtn, "unitDetachRadioBtn", ref unitAttachBtnChecked);
        }


        // 縦棒用
        private void unitVertDetachRadioBtn_Click(object sender, EventArgs e)
        {
            DetachUnit(unitVertTextBox, ref unitAttachBtnChecked);
        }

        private void unitVertAttachRadioBtn_Click(object sender, EventArgs e)
        {
            AttachUnit(unitVertTextBox, ref unitAttachBtnChecked);
        }

        private void unitVertTextBox_Leave(object sender, EventArgs e)
        {
            FinishUnitEdit(unitVertTextBox, unitVertAttachRadioBtn, "unitVertDetachRadioBtn", ref unitAttachBtnChecked);
        }


        // 帯グラフ横棒用
        private void unitHorzDetachRadioBtn_Click(object sender, EventArgs e)
        {
            // Passing true makes DetachUnit clear HistHorzUnit instead of Unit.
            DetachUnit(unitHorzTextBox, ref unitHorzAttachBtnChecked, true);
        }

        private void unitHorzAttachRadioBtn_Click(object sender, EventArgs e)
        {
            AttachUnit(unitHorzTextBox, ref unitHorzAttachBtnChecked);
        }

        private void unitHorzTextBox_Leave(object sender, EventArgs e)
        {
            FinishUnitEdit(unitHorzTextBox, unitHorzAttachRadioBtn, "unitHorzDetachRadioBtn", ref unitHorzAttachBtnChecked, true);
        }

        /// <summary>
        /// 単位を取り外す処理（縦棒用、横棒用共通処理）
        /// </summary>
        /// <param name="targetTextBox">対象テキストボックス</param>
        /// <param name="checkFlag">対象フラグ</param>
        private void DetachUnit(TextBox targetTextBox, ref bool checkFlag, bool histHorzUnit = false)
        {
            checkFlag = false;
            targetTextBox.Text = "";
            
            if (histHorzUnit)
            {
                if (this.GraphData.HistHorzUnit != "")
                {
                    this.GraphData.HistHorzUnit = "";
                    this.graphPreviewWnd.Invalidate();
                }
            }
            else
            {
                if (this.GraphData.Unit != "")
                {
                    this.GraphData.Unit = "";
                    this.graphPreviewWnd.Invalidate();
                }
            }
        }

        /// <summary>
        /// 単位を付ける処理（縦棒用、横棒用共通処理）
        /// </summary>
        /// <param name="targetTextBox">対象テキストボックス</param>
        /// <param name="checkFlag">対象フラグ</param>
        private void AttachUnit(TextBox targetTextBox, ref bool checkFlag)
        {
            if (!checkFlag)
            {
                checkFlag = true;
                if (this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid)
                {
                    targetTextBox.Text = "人";
                }
                targetTextBox.Focus();
            }
        }

        /// <summary>
        /// 単位の編集終了処理（縦棒用、横棒用共通処理）
        /// </summary>
        /// <param name="targetTextBox">対象テキストボックス</param>
        /// <param name="attachBtn">付けるラジオボタン</param>
        /// <param name="unitDetachBtnName">付けないラジオボタンの名前</param>
        /// <param name="checkFlag">対象フラグ</param>
        private void FinishUnitEdit(TextBox targetTextBox, RadioImageButton attachBtn, string unitDetachBtnName, ref bool checkFlag, bool histHorzUnit = false)
        {
            // Picks which stored unit to compare against, so one method serves all three unit
            // boxes.
            string currentUnit = histHorzUnit ? this.GraphData.HistHorzUnit : this.GraphData.Unit;
            if (currentUnit != targetTextBox.Text)
            {
                //Autoのラジオボタンから離れたイベントで、付けないラジオボタンが押されて単位を空にしようとしている場合は何もしない
                if (this.ActiveControl != null && this.ActiveControl.Name == unitDetachBtnName)
                {
                    return;
                }

                //単位が変更されたので単位をつける（前景のラジオボタン変更のイベントが走ると単位は再描画される）
                attachBtn.Checked = true;
                checkFlag = true;
                if (histHorzUnit)
                {
                    this.GraphData.HistHorzUnit = targetTextBox.Text;
                }
                else
                {
                    this.GraphData.Unit = targetTextBox.Text;
                }

                this.graphPreviewWnd.Invalidate();
            }
        }
        #endregion

        #region -- 色 --
        /// <summary>
        /// CheckedChanged fires on both checking and unchecking, so each colour handler acts only
        /// when its own button becomes checked. This one also skips the write and repaint when
        /// Type1 is already stored, while the handlers for patterns 2 to 4 always write and
        /// repaint.
        /// </summary>
        private void color1RadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (color1RadioBtn.Checked)
            {
                if (GraphData.ColorPattern != GraphData.ColorType.Type1)
                {
                    GraphData.ColorPattern = GraphData.ColorType.Type1;
                    this.graphPreviewWnd.Invalidate();
                }
            }
        }

        private void color2RadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (color2RadioBtn.Checked)
            {
                GraphData.ColorPattern = GraphData.ColorType.Type2;
                this.graphPreviewWnd.Invalidate();
            }
        }

        private void color3RadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (color3RadioBtn.Checked)
            {
                GraphData.ColorPattern = GraphData.ColorType.Type3;
                this.graphPreviewWnd.Invalidate();
            }
        }

        private void color4RadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (color4RadioBtn.Checked)
            {
                GraphData.ColorPattern = GraphData.ColorType.Type4;
                this.graphPreviewWnd.Invalidate();
            }
        }
        #endregion

        #region -- 線の太さ --

        /// <summary>
        /// Same pattern as the colour handlers: act only on becoming checked. Only the normal
        /// handler compares against the stored width before writing.
        /// </summary>
        private void thinRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (thinRadioBtn.Checked)
            {
                GraphData.BarWidth = GraphData.BarWidthType.Thin;
                this.graphPreviewWnd.Invalidate();
            }
        }

        private void normalRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (normalRadioBtn.Checked)
            {
                if (GraphData.BarWidth != GraphData.BarWidthType.Normal)
                {
                    GraphData.BarWidth = GraphData.BarWidthType.Normal;
                    this.graphPreviewWnd.Invalidate();
                }
            }
        }

        private void thickRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (thickRadioBtn.Checked)
            {
                GraphData.BarWidth = GraphData.BarWidthType.Thick;
                this.graphPreviewWnd.Invalidate();
            }
        }
        #endregion

        #region -- 構成比を表示 --
        /// <summary>
        /// One handler on the attach button covers both states, because unchecking it also raises
        /// CheckedChanged and writes false.
        /// </summary>
        private void dataAttachRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            GraphData.DataInsideVisible = this.dataAttachRadioBtn.Checked;
            this.graphPreviewWnd.Invalidate();
        }
        #endregion

        #region -- 線 --
        /// <summary>
        /// Handled on the detach button, so the stored value is the negation: detach checked gives
        /// LineVisible false.
        /// </summary>
        private void lineDetachRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            GraphData.LineVisible = !this.lineDetachRadioBtn.Checked;
            this.graphPreviewWnd.Invalidate();
        }
        #endregion

        #region -- 点 --
        /// <summary>
        /// Handled on the detach button: detach checked gives MarkerVisible false, and unchecking
        /// it gives true.
        /// </summary>
        private void markerDetachRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            GraphData.MarkerVisible = !this.markerDetachRadioBtn.Checked;
            this.graphPreviewWnd.Invalidate();
        }

        #endregion

        #region -- 凡例 --
        /// <summary>
        /// Handled on the detach button: detach checked gives LegendVisible false, and unchecking
        /// it gives true.
        /// </summary>
        private void legendDetachRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            GraphData.LegendVisible = !this.legendDetachRadioBtn.Checked;
            this.graphPreviewWnd.Invalidate();
        }
        #endregion

        #endregion

        #region -- Tab – Scale --

        #region -- 自動 --
        /// <summary>
        /// Switches to automatic interval only if it was manual. Refresh repaints synchronously,
        /// and only after that repaint is State.Scale.Interval copied into GraphData and the box,
        /// so the order of these lines matters.
        /// </summary>
        private void autoRadioBtn_Click(object sender, EventArgs e)
        {
            // 間隔を手動にしているフラグのみクリアしておく
            manualIntervalBtnChecked = false;

            if (!this.GraphData.AutoInterval)
            {
                this.GraphData.AutoInterval = true;
                graphPreviewWnd.Refresh();
                this.GraphData.Interval = this.GraphData.State.Scale.Interval;
                intervalNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.Interval);
            }
        }

        /// <summary>
        /// Clicking manual does not change AutoInterval. It only focuses the interval box on the
        /// first click, and the switch to manual happens in intervalNumTextBox_Leave once a
        /// different value is entered.
        /// </summary>
        private void manualRadioBtn_Click(object sender, EventArgs e)
        {
            // CheckedChanged, Clickで手動再描画をすると、Refreshのタイミングでメソッド脱出前にフォーカスが移動するので、ここで
            if (!manualIntervalBtnChecked)
            {
                manualIntervalBtnChecked = true;

                this.intervalNumTextBox.Focus();
            }
        }
        #endregion

        #region -- 間隔 --
        /// <summary>
        /// Handles a new interval: an unchanged value does nothing, and a value of 0 or less
        /// restores the previous text. Otherwise it selects manual, stores the value, turns
        /// AutoInterval off and repaints. For example, Interval 10 with input 0 shows 10 again, and
        /// input 5 stores 5 as a manual interval.
        /// </summary>
        private void intervalNumTextBox_Leave(object sender, EventArgs e)
        {
            double inputVal = double.Parse(this.intervalNumTextBox.Text);

            if (GraphData.Interval != inputVal)
            {
                // 0以下の値が入ったらグラフが表示できないので弾く
                if (inputVal <= 0)
                {
                    intervalNumTextBox.Text = string.Format(formatString, this.GraphData.Interval);
                    return;
                }

                this.manualRadioBtn.Checked = true;
                manualIntervalBtnChecked = true;

                GraphData.Interval = inputVal;
                this.GraphData.AutoInterval = false;

                graphPreviewWnd.Refresh();

                // 再描画したら間隔が範囲外で±自動した場合
                if (this.GraphData.AutoInterval)
                {
                    this.GraphData.Interval = this.GraphData.State.Scale.Interval;
                    intervalNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.Interval);

                    this.GraphData.AutoInterval = false;
                }
            }
        }
        #endregion

        #region -- 自動・手動 --

        /// <summary>
        /// Accepts a new maximum only if it is above the value currently shown in the min box, not
        /// GraphData.MinValue. For example, min box "10" with input 10 restores the old maximum
        /// text. On acceptance it stores the value, turns AutoMinMax off and repaints.
        /// </summary>
        private void maxNumTextBox_Leave(object sender, EventArgs e)
        {
            double inputVal = double.Parse(this.maxNumTextBox.Text);

            if (GraphData.MaxValue != inputVal)
            {
                if (inputVal <= double.Parse(minNumTextBox.Text))
                {
                    maxNumTextBox.Text = string.Format(formatString, GraphData.MaxValue);
                    return;
                }

                GraphData.MaxValue = inputVal;
                this.GraphData.AutoMinMax = false;
                graphPreviewWnd.Refresh();

                // With an automatic interval, the repaint may change the calculated interval, so
                // it is copied into the box and GraphData and the auto button state is synced.
                if (this.GraphData.AutoInterval)
                {
                    intervalNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.Interval);
                    this.GraphData.Interval = this.GraphData.State.Scale.Interval;
                    this.autoRadioBtn.Checked = true;
                    manualIntervalBtnChecked = false;
                }
            }
        }

        /// <summary>
        /// Mirror of maxNumTextBox_Leave: a new minimum is accepted only if it is below the max
        /// box's current text, after which min/max goes manual and the preview repaints.
        /// </summary>
        private void minNumTextBox_Leave(object sender, EventArgs e)
        {
            double inputVal = double.Parse(this.minNumTextBox.Text);

            if (GraphData.MinValue != inputVal)
            {
                if (inputVal >= double.Parse(maxNumTextBox.Text))
                {
                    minNumTextBox.Text = string.Format(formatString, GraphData.MinValue);
                    return;
                }

                GraphData.MinValue = inputVal;
                this.GraphData.AutoMinMax = false;
                graphPreviewWnd.Refresh();

                // Same interval resync as for the maximum, since a new minimum can also change the
                // automatic interval.
                if (this.GraphData.AutoInterval)
                {
                    intervalNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.Interval);
                    this.GraphData.Interval = this.GraphData.State.Scale.Interval;
                    this.autoRadioBtn.Checked = true;
                    manualIntervalBtnChecked = false;
                }
            }
        }
        #endregion

        #region -- 目盛線 --
        /// <summary>
        /// One handler on the attach button sets AssistLineVisible for both states, because
        /// unchecking also raises CheckedChanged.
        /// </summary>
        private void assistAttachRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            this.GraphData.AssistLineVisible = assistAttachRadioBtn.Checked;
            this.graphPreviewWnd.Invalidate();
        }
        #endregion
        #endregion

        /// <summary>
        /// Handler for GraphData.RedrawedByError, subscribed in Load. It refills the min, max and
        /// interval boxes from GraphData and the current scale, whatever the graph type.
        /// </summary>
        private void Redrawed(object sender, EventArgs e)
        {
            this.InitNumTextBox();
        }
        #endregion
    }
}
