using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TelbeRo.Common.Forms;
using TelbeRo.Cube.Common.Pocket;

namespace TelbeRo.Cube.Leaflet.Forms {
    partial class MainForm {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer = new SplitContainerEx();
            this.pocketBar = new PocketBar();
            this.editView = new EditView();
            this.menuStrip = new MenuStripEx();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exportImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPdfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.paperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPosterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printGenkouToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.comparingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.recent1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recent2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recent3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recent4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shapeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textArtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertQRCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertImageTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.editObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.pocketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.groupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ungroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderTopToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.orderUpperToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.orderUnderToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.orderBottomToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.layoutLeftToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutCenterToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutRightToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.layoutTopToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutMiddleToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutBottomToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.lockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmCutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCopyTtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmPasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmTextDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageTemplateTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.orderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmOrderTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmOrderUpperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmOrderUnderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmOrderBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.cmGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmUngroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolStrip = new ToolStripEx();
            this.pocketToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.insertTextToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.shapeToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.shapeLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shapeRectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shapeRoundedRectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shapeArrowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shapeTriangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shapeEllipseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shapeEllipseBalloonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shapeCloudBalloonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textArtToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.insertTextArt2DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertTextArt3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iInsertGraphToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.backColorToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.orderTopToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.orderUpperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderBottomToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.orderUnderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderButtomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.layoutLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.layoutTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutMiddleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStrip = new ToolStripEx();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.printManuscriptPaperToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.lockToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.textColorToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.textBoldToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.textRubyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.textStyleToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.textItalicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textUnderlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.textUpperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textUnderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.textPowerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textPowerNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textPowerBlackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textPowerWhiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.textEdgeColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textEdgeWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textEdgeWidthThinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textEdgeWidthHeavyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textAlignmentToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.textAdjustToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.textCharSpaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textCharSpace085ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textCharSpace100ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textCharSpace125ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textLineSpaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.textVLongToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textHLongToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textDirectionToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.textHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textLModeToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.textLModeNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textLModeTopLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textLModeTopRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textLModeBottomLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textLModeBottomRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.penToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.penColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penDashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penDashSolidToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penDashDotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penDashDash1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penDashDash2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penDashDashDotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penStartAnchorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penStartAnchorNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penStartAnchorInsetArrowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penStartAnchorTriangleArrowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penStartAnchorLineArrowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penStartAnchorCircleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penStartAnchorSquareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penEndAnchorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penEndAnchorNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penEndAnchorInsetArrowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penEndAnchorTriangleArrowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penEndAnchorLineArrowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penEndAnchorCircleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penEndAnchorSquareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.brushToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.effectToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.effectNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.effectShadowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.effectReflectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowControl = new ShadowControl();
            this.templateNaviToolStrip = new ToolStripEx();
            this.naviEditToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.naviCopyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.naviCutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.naviPasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.naviZoomToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.naviPrintManuscriptPapertoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.textVerticalAlignDropDown = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.textHorizontalAlignDropDown = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.textAlignNearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textAlignCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textAlignFarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textAlignBothEndsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.textLineAlignNearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textLineAlignCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textLineAlignFarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.defaultContextMenuStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.editToolStrip.SuspendLayout();
            this.templateNaviToolStrip.SuspendLayout();
            this.textVerticalAlignDropDown.SuspendLayout();
            this.textHorizontalAlignDropDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.pocketBar);
            this.splitContainer.Panel1Collapsed = true;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.splitContainer.Panel2.Controls.Add(this.editView);
            // 
            // pocketBar
            // 
            resources.ApplyResources(this.pocketBar, "pocketBar");
            this.pocketBar.Name = "pocketBar";
            // 
            // editView
            // 
            this.editView.AllowDrop = true;
            resources.ApplyResources(this.editView, "editView");
            this.editView.Name = "editView";
            this.editView.DragDrop += new System.Windows.Forms.DragEventHandler(this.editView_DragDrop);
            this.editView.DragEnter += new System.Windows.Forms.DragEventHandler(this.editView_DragEnter);
            this.editView.DragOver += new System.Windows.Forms.DragEventHandler(this.editView_DragOver);
            this.editView.DragLeave += new System.EventHandler(this.editView_DragLeave);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.partsToolStripMenuItem,
            this.zoomToolStripMenuItem,
            this.layoutToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator3,
            this.exportImageToolStripMenuItem,
            this.exportPdfToolStripMenuItem,
            this.toolStripSeparator5,
            this.paperToolStripMenuItem,
            this.backColorToolStripMenuItem,
            this.toolStripSeparator32,
            this.printToolStripMenuItem,
            this.printPosterToolStripMenuItem,
            this.printGenkouToolStripMenuItem,
            this.toolStripSeparator24,
            this.comparingToolStripMenuItem,
            this.toolStripSeparator4,
            this.recent1ToolStripMenuItem,
            this.recent2ToolStripMenuItem,
            this.recent3ToolStripMenuItem,
            this.recent4ToolStripMenuItem,
            this.toolStripSeparator6,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.Tag = "";
            // 
            // newToolStripMenuItem
            // 
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Tag = "New";
            // 
            // openToolStripMenuItem
            // 
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Tag = "Open";
            // 
            // saveToolStripMenuItem
            // 
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Tag = "Save";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Tag = "SaveAs";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // exportImageToolStripMenuItem
            // 
            this.exportImageToolStripMenuItem.Name = "exportImageToolStripMenuItem";
            resources.ApplyResources(this.exportImageToolStripMenuItem, "exportImageToolStripMenuItem");
            this.exportImageToolStripMenuItem.Tag = "ExportImage";
            // 
            // exportPdfToolStripMenuItem
            // 
            this.exportPdfToolStripMenuItem.Name = "exportPdfToolStripMenuItem";
            resources.ApplyResources(this.exportPdfToolStripMenuItem, "exportPdfToolStripMenuItem");
            this.exportPdfToolStripMenuItem.Tag = "ExportPdf";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // paperToolStripMenuItem
            // 
            this.paperToolStripMenuItem.Name = "paperToolStripMenuItem";
            resources.ApplyResources(this.paperToolStripMenuItem, "paperToolStripMenuItem");
            this.paperToolStripMenuItem.Tag = "Paper";
            // 
            // backColorToolStripMenuItem
            // 
            resources.ApplyResources(this.backColorToolStripMenuItem, "backColorToolStripMenuItem");
            this.backColorToolStripMenuItem.Name = "backColorToolStripMenuItem";
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            resources.ApplyResources(this.toolStripSeparator32, "toolStripSeparator32");
            // 
            // printToolStripMenuItem
            // 
            resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Tag = "Print";
            // 
            // printPosterToolStripMenuItem
            // 
            this.printPosterToolStripMenuItem.Name = "printPosterToolStripMenuItem";
            resources.ApplyResources(this.printPosterToolStripMenuItem, "printPosterToolStripMenuItem");
            this.printPosterToolStripMenuItem.Tag = "PrintPoster";
            // 
            // printGenkouToolStripMenuItem
            // 
            this.printGenkouToolStripMenuItem.Name = "printGenkouToolStripMenuItem";
            resources.ApplyResources(this.printGenkouToolStripMenuItem, "printGenkouToolStripMenuItem");
            this.printGenkouToolStripMenuItem.Tag = "PrintManuscriptPaper";
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
            // 
            // comparingToolStripMenuItem
            // 
            this.comparingToolStripMenuItem.Name = "comparingToolStripMenuItem";
            resources.ApplyResources(this.comparingToolStripMenuItem, "comparingToolStripMenuItem");
            this.comparingToolStripMenuItem.Tag = "Comparing";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // recent1ToolStripMenuItem
            // 
            this.recent1ToolStripMenuItem.Name = "recent1ToolStripMenuItem";
            resources.ApplyResources(this.recent1ToolStripMenuItem, "recent1ToolStripMenuItem");
            this.recent1ToolStripMenuItem.Tag = "Recent1";
            // 
            // recent2ToolStripMenuItem
            // 
            this.recent2ToolStripMenuItem.Name = "recent2ToolStripMenuItem";
            resources.ApplyResources(this.recent2ToolStripMenuItem, "recent2ToolStripMenuItem");
            this.recent2ToolStripMenuItem.Tag = "Recent2";
            // 
            // recent3ToolStripMenuItem
            // 
            this.recent3ToolStripMenuItem.Name = "recent3ToolStripMenuItem";
            resources.ApplyResources(this.recent3ToolStripMenuItem, "recent3ToolStripMenuItem");
            this.recent3ToolStripMenuItem.Tag = "Recent3";
            // 
            // recent4ToolStripMenuItem
            // 
            this.recent4ToolStripMenuItem.Name = "recent4ToolStripMenuItem";
            resources.ApplyResources(this.recent4ToolStripMenuItem, "recent4ToolStripMenuItem");
            this.recent4ToolStripMenuItem.Tag = "Recent4";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Tag = "Exit";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator10,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator9,
            this.selectAllToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Tag = "";
            // 
            // undoToolStripMenuItem
            // 
            resources.ApplyResources(this.undoToolStripMenuItem, "undoToolStripMenuItem");
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Tag = "Undo";
            // 
            // redoToolStripMenuItem
            // 
            resources.ApplyResources(this.redoToolStripMenuItem, "redoToolStripMenuItem");
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Tag = "Redo";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // cutToolStripMenuItem
            // 
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Tag = "Cut";
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Tag = "Copy";
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Tag = "Paste";
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Tag = "Delete";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Tag = "SelectAll";
            // 
            // partsToolStripMenuItem
            // 
            this.partsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertTextToolStripMenuItem,
            this.shapeToolStripMenuItem,
            this.textArtToolStripMenuItem,
            this.insertGraphToolStripMenuItem,
            this.insertQRCodeToolStripMenuItem,
            this.insertImageTemplateToolStripMenuItem,
            this.toolStripSeparator26,
            this.editObjectToolStripMenuItem,
            this.toolStripSeparator25,
            this.pocketToolStripMenuItem,
            this.toolStripSeparator27,
            this.groupToolStripMenuItem,
            this.ungroupToolStripMenuItem});
            this.partsToolStripMenuItem.Name = "partsToolStripMenuItem";
            resources.ApplyResources(this.partsToolStripMenuItem, "partsToolStripMenuItem");
            // 
            // insertTextToolStripMenuItem
            // 
            resources.ApplyResources(this.insertTextToolStripMenuItem, "insertTextToolStripMenuItem");
            this.insertTextToolStripMenuItem.Name = "insertTextToolStripMenuItem";
            this.insertTextToolStripMenuItem.Tag = "InsertText";
            // 
            // shapeToolStripMenuItem
            // 
            resources.ApplyResources(this.shapeToolStripMenuItem, "shapeToolStripMenuItem");
            this.shapeToolStripMenuItem.Name = "shapeToolStripMenuItem";
            // 
            // textArtToolStripMenuItem
            // 
            resources.ApplyResources(this.textArtToolStripMenuItem, "textArtToolStripMenuItem");
            this.textArtToolStripMenuItem.Name = "textArtToolStripMenuItem";
            // 
            // insertGraphToolStripMenuItem
            // 
            resources.ApplyResources(this.insertGraphToolStripMenuItem, "insertGraphToolStripMenuItem");
            this.insertGraphToolStripMenuItem.Name = "insertGraphToolStripMenuItem";
            this.insertGraphToolStripMenuItem.Tag = "InsertGraph";
            // 
            // insertQRCodeToolStripMenuItem
            // 
            this.insertQRCodeToolStripMenuItem.Name = "insertQRCodeToolStripMenuItem";
            resources.ApplyResources(this.insertQRCodeToolStripMenuItem, "insertQRCodeToolStripMenuItem");
            this.insertQRCodeToolStripMenuItem.Tag = "InsertQRCode";
            // 
            // insertImageTemplateToolStripMenuItem
            // 
            this.insertImageTemplateToolStripMenuItem.Name = "insertImageTemplateToolStripMenuItem";
            resources.ApplyResources(this.insertImageTemplateToolStripMenuItem, "insertImageTemplateToolStripMenuItem");
            this.insertImageTemplateToolStripMenuItem.Tag = "InsertImageTemplate";
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            resources.ApplyResources(this.toolStripSeparator26, "toolStripSeparator26");
            // 
            // editObjectToolStripMenuItem
            // 
            resources.ApplyResources(this.editObjectToolStripMenuItem, "editObjectToolStripMenuItem");
            this.editObjectToolStripMenuItem.Name = "editObjectToolStripMenuItem";
            this.editObjectToolStripMenuItem.Tag = "Edit";
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            resources.ApplyResources(this.toolStripSeparator25, "toolStripSeparator25");
            // 
            // pocketToolStripMenuItem
            // 
            resources.ApplyResources(this.pocketToolStripMenuItem, "pocketToolStripMenuItem");
            this.pocketToolStripMenuItem.Name = "pocketToolStripMenuItem";
            this.pocketToolStripMenuItem.Tag = "Pocket";
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            resources.ApplyResources(this.toolStripSeparator27, "toolStripSeparator27");
            // 
            // groupToolStripMenuItem
            // 
            this.groupToolStripMenuItem.Name = "groupToolStripMenuItem";
            resources.ApplyResources(this.groupToolStripMenuItem, "groupToolStripMenuItem");
            this.groupToolStripMenuItem.Tag = "Group";
            // 
            // ungroupToolStripMenuItem
            // 
            this.ungroupToolStripMenuItem.Name = "ungroupToolStripMenuItem";
            resources.ApplyResources(this.ungroupToolStripMenuItem, "ungroupToolStripMenuItem");
            this.ungroupToolStripMenuItem.Tag = "Ungroup";
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            resources.ApplyResources(this.zoomToolStripMenuItem, "zoomToolStripMenuItem");
            // 
            // layoutToolStripMenuItem
            // 
            this.layoutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orderTopToolStripMenuItem2,
            this.orderUpperToolStripMenuItem2,
            this.orderUnderToolStripMenuItem2,
            this.orderBottomToolStripMenuItem2,
            this.toolStripSeparator29,
            this.layoutLeftToolStripMenuItem2,
            this.layoutCenterToolStripMenuItem2,
            this.layoutRightToolStripMenuItem2,
            this.toolStripSeparator28,
            this.layoutTopToolStripMenuItem2,
            this.layoutMiddleToolStripMenuItem2,
            this.layoutBottomToolStripMenuItem2,
            this.toolStripSeparator30,
            this.lockToolStripMenuItem});
            this.layoutToolStripMenuItem.Name = "layoutToolStripMenuItem";
            resources.ApplyResources(this.layoutToolStripMenuItem, "layoutToolStripMenuItem");
            // 
            // orderTopToolStripMenuItem2
            // 
            resources.ApplyResources(this.orderTopToolStripMenuItem2, "orderTopToolStripMenuItem2");
            this.orderTopToolStripMenuItem2.Name = "orderTopToolStripMenuItem2";
            this.orderTopToolStripMenuItem2.Tag = "OrderTop";
            // 
            // orderUpperToolStripMenuItem2
            // 
            this.orderUpperToolStripMenuItem2.Name = "orderUpperToolStripMenuItem2";
            resources.ApplyResources(this.orderUpperToolStripMenuItem2, "orderUpperToolStripMenuItem2");
            this.orderUpperToolStripMenuItem2.Tag = "OrderUpper";
            // 
            // orderUnderToolStripMenuItem2
            // 
            this.orderUnderToolStripMenuItem2.Name = "orderUnderToolStripMenuItem2";
            resources.ApplyResources(this.orderUnderToolStripMenuItem2, "orderUnderToolStripMenuItem2");
            this.orderUnderToolStripMenuItem2.Tag = "OrderUnder";
            // 
            // orderBottomToolStripMenuItem2
            // 
            resources.ApplyResources(this.orderBottomToolStripMenuItem2, "orderBottomToolStripMenuItem2");
            this.orderBottomToolStripMenuItem2.Name = "orderBottomToolStripMenuItem2";
            this.orderBottomToolStripMenuItem2.Tag = "OrderBottom";
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
            // 
            // layoutLeftToolStripMenuItem2
            // 
            resources.ApplyResources(this.layoutLeftToolStripMenuItem2, "layoutLeftToolStripMenuItem2");
            this.layoutLeftToolStripMenuItem2.Name = "layoutLeftToolStripMenuItem2";
            this.layoutLeftToolStripMenuItem2.Tag = "LayoutLeft";
            // 
            // layoutCenterToolStripMenuItem2
            // 
            resources.ApplyResources(this.layoutCenterToolStripMenuItem2, "layoutCenterToolStripMenuItem2");
            this.layoutCenterToolStripMenuItem2.Name = "layoutCenterToolStripMenuItem2";
            this.layoutCenterToolStripMenuItem2.Tag = "LayoutCenter";
            // 
            // layoutRightToolStripMenuItem2
            // 
            resources.ApplyResources(this.layoutRightToolStripMenuItem2, "layoutRightToolStripMenuItem2");
            this.layoutRightToolStripMenuItem2.Name = "layoutRightToolStripMenuItem2";
            this.layoutRightToolStripMenuItem2.Tag = "LayoutRight";
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            resources.ApplyResources(this.toolStripSeparator28, "toolStripSeparator28");
            // 
            // layoutTopToolStripMenuItem2
            // 
            resources.ApplyResources(this.layoutTopToolStripMenuItem2, "layoutTopToolStripMenuItem2");
            this.layoutTopToolStripMenuItem2.Name = "layoutTopToolStripMenuItem2";
            this.layoutTopToolStripMenuItem2.Tag = "LayoutTop";
            // 
            // layoutMiddleToolStripMenuItem2
            // 
            resources.ApplyResources(this.layoutMiddleToolStripMenuItem2, "layoutMiddleToolStripMenuItem2");
            this.layoutMiddleToolStripMenuItem2.Name = "layoutMiddleToolStripMenuItem2";
            this.layoutMiddleToolStripMenuItem2.Tag = "LayoutMiddle";
            // 
            // layoutBottomToolStripMenuItem2
            // 
            resources.ApplyResources(this.layoutBottomToolStripMenuItem2, "layoutBottomToolStripMenuItem2");
            this.layoutBottomToolStripMenuItem2.Name = "layoutBottomToolStripMenuItem2";
            this.layoutBottomToolStripMenuItem2.Tag = "LayoutBottom";
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            resources.ApplyResources(this.toolStripSeparator30, "toolStripSeparator30");
            // 
            // lockToolStripMenuItem
            // 
            resources.ApplyResources(this.lockToolStripMenuItem, "lockToolStripMenuItem");
            this.lockToolStripMenuItem.Name = "lockToolStripMenuItem";
            this.lockToolStripMenuItem.Tag = "Lock";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpIndexToolStripMenuItem,
            this.toolStripSeparator34,
            this.aboutToolStripMenuItem,
            this.gcToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // helpIndexToolStripMenuItem
            // 
            this.helpIndexToolStripMenuItem.Name = "helpIndexToolStripMenuItem";
            resources.ApplyResources(this.helpIndexToolStripMenuItem, "helpIndexToolStripMenuItem");
            this.helpIndexToolStripMenuItem.Tag = "Help";
            // 
            // toolStripSeparator34
            // 
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            resources.ApplyResources(this.toolStripSeparator34, "toolStripSeparator34");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Tag = "About";
            // 
            // gcToolStripMenuItem
            // 
            this.gcToolStripMenuItem.Name = "gcToolStripMenuItem";
            resources.ApplyResources(this.gcToolStripMenuItem, "gcToolStripMenuItem");
            this.gcToolStripMenuItem.Tag = "GC";
            // 
            // defaultContextMenuStrip
            // 
            this.defaultContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmCutToolStripMenuItem,
            this.cmCopyTtoolStripMenuItem,
            this.cmPasteToolStripMenuItem,
            this.cmDeleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.cmEditToolStripMenuItem,
            this.cmTextDefaultToolStripMenuItem,
            this.imageTemplateTextToolStripMenuItem,
            this.toolStripSeparator2,
            this.orderToolStripMenuItem,
            this.toolStripSeparator33,
            this.cmGroupToolStripMenuItem,
            this.cmUngroupToolStripMenuItem});
            this.defaultContextMenuStrip.Name = "defaultContextMenuStrip";
            resources.ApplyResources(this.defaultContextMenuStrip, "defaultContextMenuStrip");
            // 
            // cmCutToolStripMenuItem
            // 
            this.cmCutToolStripMenuItem.Name = "cmCutToolStripMenuItem";
            resources.ApplyResources(this.cmCutToolStripMenuItem, "cmCutToolStripMenuItem");
            this.cmCutToolStripMenuItem.Tag = "Cut";
            // 
            // cmCopyTtoolStripMenuItem
            // 
            this.cmCopyTtoolStripMenuItem.Name = "cmCopyTtoolStripMenuItem";
            resources.ApplyResources(this.cmCopyTtoolStripMenuItem, "cmCopyTtoolStripMenuItem");
            this.cmCopyTtoolStripMenuItem.Tag = "Copy";
            // 
            // cmPasteToolStripMenuItem
            // 
            this.cmPasteToolStripMenuItem.Name = "cmPasteToolStripMenuItem";
            resources.ApplyResources(this.cmPasteToolStripMenuItem, "cmPasteToolStripMenuItem");
            this.cmPasteToolStripMenuItem.Tag = "Paste";
            // 
            // cmDeleteToolStripMenuItem
            // 
            this.cmDeleteToolStripMenuItem.Name = "cmDeleteToolStripMenuItem";
            resources.ApplyResources(this.cmDeleteToolStripMenuItem, "cmDeleteToolStripMenuItem");
            this.cmDeleteToolStripMenuItem.Tag = "Delete";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // cmEditToolStripMenuItem
            // 
            this.cmEditToolStripMenuItem.Name = "cmEditToolStripMenuItem";
            resources.ApplyResources(this.cmEditToolStripMenuItem, "cmEditToolStripMenuItem");
            this.cmEditToolStripMenuItem.Tag = "Edit";
            // 
            // cmTextDefaultToolStripMenuItem
            // 
            this.cmTextDefaultToolStripMenuItem.Name = "cmTextDefaultToolStripMenuItem";
            resources.ApplyResources(this.cmTextDefaultToolStripMenuItem, "cmTextDefaultToolStripMenuItem");
            this.cmTextDefaultToolStripMenuItem.Tag = "TextDefault";
            // 
            // imageTemplateTextToolStripMenuItem
            // 
            this.imageTemplateTextToolStripMenuItem.Name = "imageTemplateTextToolStripMenuItem";
            resources.ApplyResources(this.imageTemplateTextToolStripMenuItem, "imageTemplateTextToolStripMenuItem");
            this.imageTemplateTextToolStripMenuItem.Tag = "ImageTemplateText";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // orderToolStripMenuItem
            // 
            this.orderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmOrderTopToolStripMenuItem,
            this.cmOrderUpperToolStripMenuItem,
            this.cmOrderUnderToolStripMenuItem,
            this.cmOrderBottomToolStripMenuItem});
            this.orderToolStripMenuItem.Name = "orderToolStripMenuItem";
            resources.ApplyResources(this.orderToolStripMenuItem, "orderToolStripMenuItem");
            // 
            // cmOrderTopToolStripMenuItem
            // 
            this.cmOrderTopToolStripMenuItem.Name = "cmOrderTopToolStripMenuItem";
            resources.ApplyResources(this.cmOrderTopToolStripMenuItem, "cmOrderTopToolStripMenuItem");
            this.cmOrderTopToolStripMenuItem.Tag = "OrderTop";
            // 
            // cmOrderUpperToolStripMenuItem
            // 
            this.cmOrderUpperToolStripMenuItem.Name = "cmOrderUpperToolStripMenuItem";
            resources.ApplyResources(this.cmOrderUpperToolStripMenuItem, "cmOrderUpperToolStripMenuItem");
            this.cmOrderUpperToolStripMenuItem.Tag = "OrderUpper";
            // 
            // cmOrderUnderToolStripMenuItem
            // 
            this.cmOrderUnderToolStripMenuItem.Name = "cmOrderUnderToolStripMenuItem";
            resources.ApplyResources(this.cmOrderUnderToolStripMenuItem, "cmOrderUnderToolStripMenuItem");
            this.cmOrderUnderToolStripMenuItem.Tag = "OrderUnder";
            // 
            // cmOrderBottomToolStripMenuItem
            // 
            this.cmOrderBottomToolStripMenuItem.Name = "cmOrderBottomToolStripMenuItem";
            resources.ApplyResources(this.cmOrderBottomToolStripMenuItem, "cmOrderBottomToolStripMenuItem");
            this.cmOrderBottomToolStripMenuItem.Tag = "OrderBottom";
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            resources.ApplyResources(this.toolStripSeparator33, "toolStripSeparator33");
            // 
            // cmGroupToolStripMenuItem
            // 
            this.cmGroupToolStripMenuItem.Name = "cmGroupToolStripMenuItem";
            resources.ApplyResources(this.cmGroupToolStripMenuItem, "cmGroupToolStripMenuItem");
            this.cmGroupToolStripMenuItem.Tag = "Group";
            // 
            // cmUngroupToolStripMenuItem
            // 
            this.cmUngroupToolStripMenuItem.Name = "cmUngroupToolStripMenuItem";
            resources.ApplyResources(this.cmUngroupToolStripMenuItem, "cmUngroupToolStripMenuItem");
            this.cmUngroupToolStripMenuItem.Tag = "Ungroup";
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pocketToolStripButton,
            this.toolStripSeparator8,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.printToolStripButton,
            this.toolStripSeparator11,
            this.insertTextToolStripButton,
            this.shapeToolStripDropDownButton,
            this.textArtToolStripDropDownButton,
            this.iInsertGraphToolStripButton,
            this.toolStripSeparator12,
            this.backColorToolStripDropDownButton,
            this.toolStripSeparator23,
            this.undoToolStripButton,
            this.redoToolStripButton,
            this.toolStripSeparator13,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.deleteToolStripButton,
            this.toolStripSeparator14,
            this.orderTopToolStripSplitButton,
            this.orderBottomToolStripSplitButton,
            this.toolStripDropDownButton3});
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.Name = "mainToolStrip";
            // 
            // pocketToolStripButton
            // 
            this.pocketToolStripButton.AutoToolTip = false;
            this.pocketToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.pocketToolStripButton, "pocketToolStripButton");
            this.pocketToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.pocketToolStripButton.Name = "pocketToolStripButton";
            this.pocketToolStripButton.Tag = "Pocket";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.AutoToolTip = false;
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
            this.openToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Tag = "Open";
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.AutoToolTip = false;
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            this.saveToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Tag = "Save";
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.AutoToolTip = false;
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.printToolStripButton, "printToolStripButton");
            this.printToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Tag = "Print";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // insertTextToolStripButton
            // 
            this.insertTextToolStripButton.AutoToolTip = false;
            this.insertTextToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.insertTextToolStripButton, "insertTextToolStripButton");
            this.insertTextToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.insertTextToolStripButton.Name = "insertTextToolStripButton";
            this.insertTextToolStripButton.Tag = "InsertText";
            // 
            // shapeToolStripDropDownButton
            // 
            this.shapeToolStripDropDownButton.AutoToolTip = false;
            this.shapeToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.shapeToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shapeLineToolStripMenuItem,
            this.shapeRectToolStripMenuItem,
            this.shapeRoundedRectToolStripMenuItem,
            this.shapeArrowToolStripMenuItem,
            this.shapeTriangleToolStripMenuItem,
            this.shapeEllipseToolStripMenuItem,
            this.shapeEllipseBalloonToolStripMenuItem,
            this.shapeCloudBalloonToolStripMenuItem});
            resources.ApplyResources(this.shapeToolStripDropDownButton, "shapeToolStripDropDownButton");
            this.shapeToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.shapeToolStripDropDownButton.Name = "shapeToolStripDropDownButton";
            // 
            // shapeLineToolStripMenuItem
            // 
            resources.ApplyResources(this.shapeLineToolStripMenuItem, "shapeLineToolStripMenuItem");
            this.shapeLineToolStripMenuItem.Name = "shapeLineToolStripMenuItem";
            this.shapeLineToolStripMenuItem.Tag = "InsertLine";
            // 
            // shapeRectToolStripMenuItem
            // 
            resources.ApplyResources(this.shapeRectToolStripMenuItem, "shapeRectToolStripMenuItem");
            this.shapeRectToolStripMenuItem.Name = "shapeRectToolStripMenuItem";
            this.shapeRectToolStripMenuItem.Tag = "InsertRectangle";
            // 
            // shapeRoundedRectToolStripMenuItem
            // 
            resources.ApplyResources(this.shapeRoundedRectToolStripMenuItem, "shapeRoundedRectToolStripMenuItem");
            this.shapeRoundedRectToolStripMenuItem.Name = "shapeRoundedRectToolStripMenuItem";
            this.shapeRoundedRectToolStripMenuItem.Tag = "InsertRoundedRectangle";
            // 
            // shapeArrowToolStripMenuItem
            // 
            resources.ApplyResources(this.shapeArrowToolStripMenuItem, "shapeArrowToolStripMenuItem");
            this.shapeArrowToolStripMenuItem.Name = "shapeArrowToolStripMenuItem";
            this.shapeArrowToolStripMenuItem.Tag = "InsertArrow";
            // 
            // shapeTriangleToolStripMenuItem
            // 
            resources.ApplyResources(this.shapeTriangleToolStripMenuItem, "shapeTriangleToolStripMenuItem");
            this.shapeTriangleToolStripMenuItem.Name = "shapeTriangleToolStripMenuItem";
            this.shapeTriangleToolStripMenuItem.Tag = "InsertTriangle";
            // 
            // shapeEllipseToolStripMenuItem
            // 
            resources.ApplyResources(this.shapeEllipseToolStripMenuItem, "shapeEllipseToolStripMenuItem");
            this.shapeEllipseToolStripMenuItem.Name = "shapeEllipseToolStripMenuItem";
            this.shapeEllipseToolStripMenuItem.Tag = "InsertEllipse";
            // 
            // shapeEllipseBalloonToolStripMenuItem
            // 
            resources.ApplyResources(this.shapeEllipseBalloonToolStripMenuItem, "shapeEllipseBalloonToolStripMenuItem");
            this.shapeEllipseBalloonToolStripMenuItem.Name = "shapeEllipseBalloonToolStripMenuItem";
            this.shapeEllipseBalloonToolStripMenuItem.Tag = "InsertEllipseBalloon";
            // 
            // shapeCloudBalloonToolStripMenuItem
            // 
            resources.ApplyResources(this.shapeCloudBalloonToolStripMenuItem, "shapeCloudBalloonToolStripMenuItem");
            this.shapeCloudBalloonToolStripMenuItem.Name = "shapeCloudBalloonToolStripMenuItem";
            this.shapeCloudBalloonToolStripMenuItem.Tag = "InsertCloudBalloon";
            // 
            // textArtToolStripDropDownButton
            // 
            this.textArtToolStripDropDownButton.AutoToolTip = false;
            this.textArtToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.textArtToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertTextArt2DToolStripMenuItem,
            this.insertTextArt3DToolStripMenuItem});
            resources.ApplyResources(this.textArtToolStripDropDownButton, "textArtToolStripDropDownButton");
            this.textArtToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.textArtToolStripDropDownButton.Name = "textArtToolStripDropDownButton";
            // 
            // insertTextArt2DToolStripMenuItem
            // 
            resources.ApplyResources(this.insertTextArt2DToolStripMenuItem, "insertTextArt2DToolStripMenuItem");
            this.insertTextArt2DToolStripMenuItem.Name = "insertTextArt2DToolStripMenuItem";
            this.insertTextArt2DToolStripMenuItem.Tag = "InsertTextArt2D";
            // 
            // insertTextArt3DToolStripMenuItem
            // 
            resources.ApplyResources(this.insertTextArt3DToolStripMenuItem, "insertTextArt3DToolStripMenuItem");
            this.insertTextArt3DToolStripMenuItem.Name = "insertTextArt3DToolStripMenuItem";
            this.insertTextArt3DToolStripMenuItem.Tag = "InsertTextArt3D";
            // 
            // iInsertGraphToolStripButton
            // 
            this.iInsertGraphToolStripButton.AutoToolTip = false;
            this.iInsertGraphToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.iInsertGraphToolStripButton, "iInsertGraphToolStripButton");
            this.iInsertGraphToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.iInsertGraphToolStripButton.Name = "iInsertGraphToolStripButton";
            this.iInsertGraphToolStripButton.Tag = "InsertGraph";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // backColorToolStripDropDownButton
            // 
            this.backColorToolStripDropDownButton.AutoToolTip = false;
            this.backColorToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.backColorToolStripDropDownButton, "backColorToolStripDropDownButton");
            this.backColorToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.backColorToolStripDropDownButton.Name = "backColorToolStripDropDownButton";
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.AutoToolTip = false;
            this.undoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.undoToolStripButton, "undoToolStripButton");
            this.undoToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Tag = "Undo";
            // 
            // redoToolStripButton
            // 
            this.redoToolStripButton.AutoToolTip = false;
            this.redoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.redoToolStripButton, "redoToolStripButton");
            this.redoToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Tag = "Redo";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.AutoToolTip = false;
            this.cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cutToolStripButton, "cutToolStripButton");
            this.cutToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Tag = "Cut";
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.AutoToolTip = false;
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.copyToolStripButton, "copyToolStripButton");
            this.copyToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Tag = "Copy";
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.AutoToolTip = false;
            this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.pasteToolStripButton, "pasteToolStripButton");
            this.pasteToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Tag = "Paste";
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.AutoToolTip = false;
            this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.deleteToolStripButton, "deleteToolStripButton");
            this.deleteToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Tag = "Delete";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // orderTopToolStripSplitButton
            // 
            this.orderTopToolStripSplitButton.AutoToolTip = false;
            this.orderTopToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.orderTopToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orderUpperToolStripMenuItem,
            this.orderTopToolStripMenuItem});
            resources.ApplyResources(this.orderTopToolStripSplitButton, "orderTopToolStripSplitButton");
            this.orderTopToolStripSplitButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.orderTopToolStripSplitButton.Name = "orderTopToolStripSplitButton";
            this.orderTopToolStripSplitButton.Tag = "OrderTop";
            // 
            // orderUpperToolStripMenuItem
            // 
            this.orderUpperToolStripMenuItem.Name = "orderUpperToolStripMenuItem";
            resources.ApplyResources(this.orderUpperToolStripMenuItem, "orderUpperToolStripMenuItem");
            this.orderUpperToolStripMenuItem.Tag = "OrderUpper";
            // 
            // orderTopToolStripMenuItem
            // 
            resources.ApplyResources(this.orderTopToolStripMenuItem, "orderTopToolStripMenuItem");
            this.orderTopToolStripMenuItem.Name = "orderTopToolStripMenuItem";
            this.orderTopToolStripMenuItem.Tag = "OrderTop";
            // 
            // orderBottomToolStripSplitButton
            // 
            this.orderBottomToolStripSplitButton.AutoToolTip = false;
            this.orderBottomToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.orderBottomToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orderUnderToolStripMenuItem,
            this.orderButtomToolStripMenuItem});
            resources.ApplyResources(this.orderBottomToolStripSplitButton, "orderBottomToolStripSplitButton");
            this.orderBottomToolStripSplitButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.orderBottomToolStripSplitButton.Name = "orderBottomToolStripSplitButton";
            this.orderBottomToolStripSplitButton.Tag = "OrderBottom";
            // 
            // orderUnderToolStripMenuItem
            // 
            this.orderUnderToolStripMenuItem.Name = "orderUnderToolStripMenuItem";
            resources.ApplyResources(this.orderUnderToolStripMenuItem, "orderUnderToolStripMenuItem");
            this.orderUnderToolStripMenuItem.Tag = "OrderUnder";
            // 
            // orderButtomToolStripMenuItem
            // 
            resources.ApplyResources(this.orderButtomToolStripMenuItem, "orderButtomToolStripMenuItem");
            this.orderButtomToolStripMenuItem.Name = "orderButtomToolStripMenuItem";
            this.orderButtomToolStripMenuItem.Tag = "OrderBottom";
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.AutoToolTip = false;
            this.toolStripDropDownButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.layoutLeftToolStripMenuItem,
            this.layoutCenterToolStripMenuItem,
            this.layoutRightToolStripMenuItem,
            this.toolStripSeparator15,
            this.layoutTopToolStripMenuItem,
            this.layoutMiddleToolStripMenuItem,
            this.layoutBottomToolStripMenuItem});
            resources.ApplyResources(this.toolStripDropDownButton3, "toolStripDropDownButton3");
            this.toolStripDropDownButton3.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Tag = "LayoutPopup";
            // 
            // layoutLeftToolStripMenuItem
            // 
            this.layoutLeftToolStripMenuItem.Name = "layoutLeftToolStripMenuItem";
            resources.ApplyResources(this.layoutLeftToolStripMenuItem, "layoutLeftToolStripMenuItem");
            this.layoutLeftToolStripMenuItem.Tag = "LayoutLeft";
            // 
            // layoutCenterToolStripMenuItem
            // 
            this.layoutCenterToolStripMenuItem.Name = "layoutCenterToolStripMenuItem";
            resources.ApplyResources(this.layoutCenterToolStripMenuItem, "layoutCenterToolStripMenuItem");
            this.layoutCenterToolStripMenuItem.Tag = "LayoutCenter";
            // 
            // layoutRightToolStripMenuItem
            // 
            this.layoutRightToolStripMenuItem.Name = "layoutRightToolStripMenuItem";
            resources.ApplyResources(this.layoutRightToolStripMenuItem, "layoutRightToolStripMenuItem");
            this.layoutRightToolStripMenuItem.Tag = "LayoutRight";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // layoutTopToolStripMenuItem
            // 
            this.layoutTopToolStripMenuItem.Name = "layoutTopToolStripMenuItem";
            resources.ApplyResources(this.layoutTopToolStripMenuItem, "layoutTopToolStripMenuItem");
            this.layoutTopToolStripMenuItem.Tag = "LayoutTop";
            // 
            // layoutMiddleToolStripMenuItem
            // 
            this.layoutMiddleToolStripMenuItem.Name = "layoutMiddleToolStripMenuItem";
            resources.ApplyResources(this.layoutMiddleToolStripMenuItem, "layoutMiddleToolStripMenuItem");
            this.layoutMiddleToolStripMenuItem.Tag = "LayoutMiddle";
            // 
            // layoutBottomToolStripMenuItem
            // 
            this.layoutBottomToolStripMenuItem.Name = "layoutBottomToolStripMenuItem";
            resources.ApplyResources(this.layoutBottomToolStripMenuItem, "layoutBottomToolStripMenuItem");
            this.layoutBottomToolStripMenuItem.Tag = "LayoutBottom";
            // 
            // editToolStrip
            // 
            this.editToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.editToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator16,
            this.printManuscriptPaperToolStripButton,
            this.lockToolStripButton,
            this.editToolStripButton,
            this.toolStripSeparator17,
            this.textColorToolStripDropDownButton,
            this.textBoldToolStripButton,
            this.textRubyToolStripButton,
            this.textStyleToolStripDropDownButton,
            this.textAlignmentToolStripDropDownButton,
            this.textAdjustToolStripDropDownButton,
            this.textDirectionToolStripDropDownButton,
            this.textLModeToolStripDropDownButton,
            this.toolStripSeparator18,
            this.penToolStripDropDownButton,
            this.brushToolStripDropDownButton,
            this.effectToolStripDropDownButton});
            resources.ApplyResources(this.editToolStrip, "editToolStrip");
            this.editToolStrip.Name = "editToolStrip";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // printManuscriptPaperToolStripButton
            // 
            this.printManuscriptPaperToolStripButton.AutoToolTip = false;
            this.printManuscriptPaperToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.printManuscriptPaperToolStripButton, "printManuscriptPaperToolStripButton");
            this.printManuscriptPaperToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.printManuscriptPaperToolStripButton.Name = "printManuscriptPaperToolStripButton";
            this.printManuscriptPaperToolStripButton.Tag = "PrintManuscriptPaper";
            // 
            // lockToolStripButton
            // 
            this.lockToolStripButton.AutoToolTip = false;
            this.lockToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.lockToolStripButton, "lockToolStripButton");
            this.lockToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.lockToolStripButton.Name = "lockToolStripButton";
            this.lockToolStripButton.Tag = "Lock";
            // 
            // editToolStripButton
            // 
            this.editToolStripButton.AutoToolTip = false;
            this.editToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.editToolStripButton, "editToolStripButton");
            this.editToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.editToolStripButton.Name = "editToolStripButton";
            this.editToolStripButton.Tag = "Edit";
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // textColorToolStripDropDownButton
            // 
            this.textColorToolStripDropDownButton.AutoToolTip = false;
            this.textColorToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.textColorToolStripDropDownButton, "textColorToolStripDropDownButton");
            this.textColorToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.textColorToolStripDropDownButton.Name = "textColorToolStripDropDownButton";
            // 
            // textBoldToolStripButton
            // 
            this.textBoldToolStripButton.AutoToolTip = false;
            this.textBoldToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.textBoldToolStripButton, "textBoldToolStripButton");
            this.textBoldToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.textBoldToolStripButton.Name = "textBoldToolStripButton";
            this.textBoldToolStripButton.Tag = "TextBold";
            // 
            // textRubyToolStripButton
            // 
            this.textRubyToolStripButton.AutoToolTip = false;
            this.textRubyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.textRubyToolStripButton, "textRubyToolStripButton");
            this.textRubyToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.textRubyToolStripButton.Name = "textRubyToolStripButton";
            this.textRubyToolStripButton.Tag = "TextRuby";
            // 
            // textStyleToolStripDropDownButton
            // 
            this.textStyleToolStripDropDownButton.AutoToolTip = false;
            this.textStyleToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.textStyleToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textItalicToolStripMenuItem,
            this.textUnderlineToolStripMenuItem,
            this.toolStripSeparator31,
            this.textUpperToolStripMenuItem,
            this.textUnderToolStripMenuItem,
            this.toolStripSeparator20,
            this.textPowerToolStripMenuItem,
            this.toolStripSeparator19,
            this.textEdgeColorToolStripMenuItem,
            this.textEdgeWidthToolStripMenuItem});
            resources.ApplyResources(this.textStyleToolStripDropDownButton, "textStyleToolStripDropDownButton");
            this.textStyleToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.textStyleToolStripDropDownButton.Name = "textStyleToolStripDropDownButton";
            // 
            // textItalicToolStripMenuItem
            // 
            resources.ApplyResources(this.textItalicToolStripMenuItem, "textItalicToolStripMenuItem");
            this.textItalicToolStripMenuItem.Name = "textItalicToolStripMenuItem";
            this.textItalicToolStripMenuItem.Tag = "TextItalic";
            // 
            // textUnderlineToolStripMenuItem
            // 
            resources.ApplyResources(this.textUnderlineToolStripMenuItem, "textUnderlineToolStripMenuItem");
            this.textUnderlineToolStripMenuItem.Name = "textUnderlineToolStripMenuItem";
            this.textUnderlineToolStripMenuItem.Tag = "TextUnderline";
            // 
            // toolStripSeparator31
            // 
            this.toolStripSeparator31.Name = "toolStripSeparator31";
            resources.ApplyResources(this.toolStripSeparator31, "toolStripSeparator31");
            // 
            // textUpperToolStripMenuItem
            // 
            resources.ApplyResources(this.textUpperToolStripMenuItem, "textUpperToolStripMenuItem");
            this.textUpperToolStripMenuItem.Name = "textUpperToolStripMenuItem";
            this.textUpperToolStripMenuItem.Tag = "TextUpper";
            // 
            // textUnderToolStripMenuItem
            // 
            resources.ApplyResources(this.textUnderToolStripMenuItem, "textUnderToolStripMenuItem");
            this.textUnderToolStripMenuItem.Name = "textUnderToolStripMenuItem";
            this.textUnderToolStripMenuItem.Tag = "TextUnder";
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // textPowerToolStripMenuItem
            // 
            this.textPowerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textPowerNoneToolStripMenuItem,
            this.textPowerBlackToolStripMenuItem,
            this.textPowerWhiteToolStripMenuItem});
            resources.ApplyResources(this.textPowerToolStripMenuItem, "textPowerToolStripMenuItem");
            this.textPowerToolStripMenuItem.Name = "textPowerToolStripMenuItem";
            // 
            // textPowerNoneToolStripMenuItem
            // 
            this.textPowerNoneToolStripMenuItem.Name = "textPowerNoneToolStripMenuItem";
            resources.ApplyResources(this.textPowerNoneToolStripMenuItem, "textPowerNoneToolStripMenuItem");
            this.textPowerNoneToolStripMenuItem.Tag = "TextPowerNone";
            // 
            // textPowerBlackToolStripMenuItem
            // 
            resources.ApplyResources(this.textPowerBlackToolStripMenuItem, "textPowerBlackToolStripMenuItem");
            this.textPowerBlackToolStripMenuItem.Name = "textPowerBlackToolStripMenuItem";
            this.textPowerBlackToolStripMenuItem.Tag = "TextPowerBlack";
            // 
            // textPowerWhiteToolStripMenuItem
            // 
            resources.ApplyResources(this.textPowerWhiteToolStripMenuItem, "textPowerWhiteToolStripMenuItem");
            this.textPowerWhiteToolStripMenuItem.Name = "textPowerWhiteToolStripMenuItem";
            this.textPowerWhiteToolStripMenuItem.Tag = "TextPowerWhite";
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // textEdgeColorToolStripMenuItem
            // 
            this.textEdgeColorToolStripMenuItem.Name = "textEdgeColorToolStripMenuItem";
            resources.ApplyResources(this.textEdgeColorToolStripMenuItem, "textEdgeColorToolStripMenuItem");
            // 
            // textEdgeWidthToolStripMenuItem
            // 
            this.textEdgeWidthToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textEdgeWidthThinToolStripMenuItem,
            this.textEdgeWidthHeavyToolStripMenuItem});
            this.textEdgeWidthToolStripMenuItem.Name = "textEdgeWidthToolStripMenuItem";
            resources.ApplyResources(this.textEdgeWidthToolStripMenuItem, "textEdgeWidthToolStripMenuItem");
            // 
            // textEdgeWidthThinToolStripMenuItem
            // 
            resources.ApplyResources(this.textEdgeWidthThinToolStripMenuItem, "textEdgeWidthThinToolStripMenuItem");
            this.textEdgeWidthThinToolStripMenuItem.Name = "textEdgeWidthThinToolStripMenuItem";
            this.textEdgeWidthThinToolStripMenuItem.Tag = "TextEdgeWidthThin";
            // 
            // textEdgeWidthHeavyToolStripMenuItem
            // 
            resources.ApplyResources(this.textEdgeWidthHeavyToolStripMenuItem, "textEdgeWidthHeavyToolStripMenuItem");
            this.textEdgeWidthHeavyToolStripMenuItem.Name = "textEdgeWidthHeavyToolStripMenuItem";
            this.textEdgeWidthHeavyToolStripMenuItem.Tag = "TextEdgeWidthHeavy";
            // 
            // textAlignmentToolStripDropDownButton
            // 
            this.textAlignmentToolStripDropDownButton.AutoToolTip = false;
            this.textAlignmentToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.textAlignmentToolStripDropDownButton, "textAlignmentToolStripDropDownButton");
            this.textAlignmentToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.textAlignmentToolStripDropDownButton.Name = "textAlignmentToolStripDropDownButton";
            // 
            // textAdjustToolStripDropDownButton
            // 
            this.textAdjustToolStripDropDownButton.AutoToolTip = false;
            this.textAdjustToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.textAdjustToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textCharSpaceToolStripMenuItem,
            this.textLineSpaceToolStripMenuItem,
            this.toolStripSeparator22,
            this.textVLongToolStripMenuItem,
            this.textHLongToolStripMenuItem});
            resources.ApplyResources(this.textAdjustToolStripDropDownButton, "textAdjustToolStripDropDownButton");
            this.textAdjustToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.textAdjustToolStripDropDownButton.Name = "textAdjustToolStripDropDownButton";
            // 
            // textCharSpaceToolStripMenuItem
            // 
            this.textCharSpaceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textCharSpace085ToolStripMenuItem,
            this.textCharSpace100ToolStripMenuItem,
            this.textCharSpace125ToolStripMenuItem});
            resources.ApplyResources(this.textCharSpaceToolStripMenuItem, "textCharSpaceToolStripMenuItem");
            this.textCharSpaceToolStripMenuItem.Name = "textCharSpaceToolStripMenuItem";
            // 
            // textCharSpace085ToolStripMenuItem
            // 
            this.textCharSpace085ToolStripMenuItem.Name = "textCharSpace085ToolStripMenuItem";
            resources.ApplyResources(this.textCharSpace085ToolStripMenuItem, "textCharSpace085ToolStripMenuItem");
            this.textCharSpace085ToolStripMenuItem.Tag = "TextCharSpace085";
            // 
            // textCharSpace100ToolStripMenuItem
            // 
            this.textCharSpace100ToolStripMenuItem.Name = "textCharSpace100ToolStripMenuItem";
            resources.ApplyResources(this.textCharSpace100ToolStripMenuItem, "textCharSpace100ToolStripMenuItem");
            this.textCharSpace100ToolStripMenuItem.Tag = "TextCharSpace100";
            // 
            // textCharSpace125ToolStripMenuItem
            // 
            this.textCharSpace125ToolStripMenuItem.Name = "textCharSpace125ToolStripMenuItem";
            resources.ApplyResources(this.textCharSpace125ToolStripMenuItem, "textCharSpace125ToolStripMenuItem");
            this.textCharSpace125ToolStripMenuItem.Tag = "TextCharSpace125";
            // 
            // textLineSpaceToolStripMenuItem
            // 
            resources.ApplyResources(this.textLineSpaceToolStripMenuItem, "textLineSpaceToolStripMenuItem");
            this.textLineSpaceToolStripMenuItem.Name = "textLineSpaceToolStripMenuItem";
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // textVLongToolStripMenuItem
            // 
            resources.ApplyResources(this.textVLongToolStripMenuItem, "textVLongToolStripMenuItem");
            this.textVLongToolStripMenuItem.Name = "textVLongToolStripMenuItem";
            this.textVLongToolStripMenuItem.Tag = "TextVLong";
            // 
            // textHLongToolStripMenuItem
            // 
            resources.ApplyResources(this.textHLongToolStripMenuItem, "textHLongToolStripMenuItem");
            this.textHLongToolStripMenuItem.Name = "textHLongToolStripMenuItem";
            this.textHLongToolStripMenuItem.Tag = "TextHLong";
            // 
            // textDirectionToolStripDropDownButton
            // 
            this.textDirectionToolStripDropDownButton.AutoToolTip = false;
            this.textDirectionToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.textDirectionToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textHorizontalToolStripMenuItem,
            this.textVerticalToolStripMenuItem});
            resources.ApplyResources(this.textDirectionToolStripDropDownButton, "textDirectionToolStripDropDownButton");
            this.textDirectionToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.textDirectionToolStripDropDownButton.Name = "textDirectionToolStripDropDownButton";
            // 
            // textHorizontalToolStripMenuItem
            // 
            resources.ApplyResources(this.textHorizontalToolStripMenuItem, "textHorizontalToolStripMenuItem");
            this.textHorizontalToolStripMenuItem.Name = "textHorizontalToolStripMenuItem";
            this.textHorizontalToolStripMenuItem.Tag = "TextHorizontal";
            // 
            // textVerticalToolStripMenuItem
            // 
            resources.ApplyResources(this.textVerticalToolStripMenuItem, "textVerticalToolStripMenuItem");
            this.textVerticalToolStripMenuItem.Name = "textVerticalToolStripMenuItem";
            this.textVerticalToolStripMenuItem.Tag = "TextVertical";
            // 
            // textLModeToolStripDropDownButton
            // 
            this.textLModeToolStripDropDownButton.AutoToolTip = false;
            this.textLModeToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.textLModeToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textLModeNoneToolStripMenuItem,
            this.textLModeTopLeftToolStripMenuItem,
            this.textLModeTopRightToolStripMenuItem,
            this.textLModeBottomLeftToolStripMenuItem,
            this.textLModeBottomRightToolStripMenuItem});
            resources.ApplyResources(this.textLModeToolStripDropDownButton, "textLModeToolStripDropDownButton");
            this.textLModeToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.textLModeToolStripDropDownButton.Name = "textLModeToolStripDropDownButton";
            // 
            // textLModeNoneToolStripMenuItem
            // 
            this.textLModeNoneToolStripMenuItem.Name = "textLModeNoneToolStripMenuItem";
            resources.ApplyResources(this.textLModeNoneToolStripMenuItem, "textLModeNoneToolStripMenuItem");
            this.textLModeNoneToolStripMenuItem.Tag = "TextLModeNone";
            // 
            // textLModeTopLeftToolStripMenuItem
            // 
            this.textLModeTopLeftToolStripMenuItem.Name = "textLModeTopLeftToolStripMenuItem";
            resources.ApplyResources(this.textLModeTopLeftToolStripMenuItem, "textLModeTopLeftToolStripMenuItem");
            this.textLModeTopLeftToolStripMenuItem.Tag = "TextLModeTopLeft";
            // 
            // textLModeTopRightToolStripMenuItem
            // 
            this.textLModeTopRightToolStripMenuItem.Name = "textLModeTopRightToolStripMenuItem";
            resources.ApplyResources(this.textLModeTopRightToolStripMenuItem, "textLModeTopRightToolStripMenuItem");
            this.textLModeTopRightToolStripMenuItem.Tag = "TextLModeTopRight";
            // 
            // textLModeBottomLeftToolStripMenuItem
            // 
            this.textLModeBottomLeftToolStripMenuItem.Name = "textLModeBottomLeftToolStripMenuItem";
            resources.ApplyResources(this.textLModeBottomLeftToolStripMenuItem, "textLModeBottomLeftToolStripMenuItem");
            this.textLModeBottomLeftToolStripMenuItem.Tag = "TextLModeBottomLeft";
            // 
            // textLModeBottomRightToolStripMenuItem
            // 
            this.textLModeBottomRightToolStripMenuItem.Name = "textLModeBottomRightToolStripMenuItem";
            resources.ApplyResources(this.textLModeBottomRightToolStripMenuItem, "textLModeBottomRightToolStripMenuItem");
            this.textLModeBottomRightToolStripMenuItem.Tag = "TextLModeBottomRight";
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // penToolStripDropDownButton
            // 
            this.penToolStripDropDownButton.AutoToolTip = false;
            this.penToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.penToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.penColorToolStripMenuItem,
            this.penDashToolStripMenuItem,
            this.penWidthToolStripMenuItem,
            this.penStartAnchorToolStripMenuItem,
            this.penEndAnchorToolStripMenuItem});
            resources.ApplyResources(this.penToolStripDropDownButton, "penToolStripDropDownButton");
            this.penToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.penToolStripDropDownButton.Name = "penToolStripDropDownButton";
            // 
            // penColorToolStripMenuItem
            // 
            this.penColorToolStripMenuItem.Name = "penColorToolStripMenuItem";
            resources.ApplyResources(this.penColorToolStripMenuItem, "penColorToolStripMenuItem");
            // 
            // penDashToolStripMenuItem
            // 
            this.penDashToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.penDashSolidToolStripMenuItem,
            this.penDashDotToolStripMenuItem,
            this.penDashDash1ToolStripMenuItem,
            this.penDashDash2ToolStripMenuItem,
            this.penDashDashDotToolStripMenuItem});
            this.penDashToolStripMenuItem.Name = "penDashToolStripMenuItem";
            resources.ApplyResources(this.penDashToolStripMenuItem, "penDashToolStripMenuItem");
            // 
            // penDashSolidToolStripMenuItem
            // 
            this.penDashSolidToolStripMenuItem.Name = "penDashSolidToolStripMenuItem";
            resources.ApplyResources(this.penDashSolidToolStripMenuItem, "penDashSolidToolStripMenuItem");
            this.penDashSolidToolStripMenuItem.Tag = "PenDashSolid";
            // 
            // penDashDotToolStripMenuItem
            // 
            this.penDashDotToolStripMenuItem.Name = "penDashDotToolStripMenuItem";
            resources.ApplyResources(this.penDashDotToolStripMenuItem, "penDashDotToolStripMenuItem");
            this.penDashDotToolStripMenuItem.Tag = "PenDashDot";
            // 
            // penDashDash1ToolStripMenuItem
            // 
            this.penDashDash1ToolStripMenuItem.Name = "penDashDash1ToolStripMenuItem";
            resources.ApplyResources(this.penDashDash1ToolStripMenuItem, "penDashDash1ToolStripMenuItem");
            this.penDashDash1ToolStripMenuItem.Tag = "PenDashDash1";
            // 
            // penDashDash2ToolStripMenuItem
            // 
            this.penDashDash2ToolStripMenuItem.Name = "penDashDash2ToolStripMenuItem";
            resources.ApplyResources(this.penDashDash2ToolStripMenuItem, "penDashDash2ToolStripMenuItem");
            this.penDashDash2ToolStripMenuItem.Tag = "PenDashDash2";
            // 
            // penDashDashDotToolStripMenuItem
            // 
            this.penDashDashDotToolStripMenuItem.Name = "penDashDashDotToolStripMenuItem";
            resources.ApplyResources(this.penDashDashDotToolStripMenuItem, "penDashDashDotToolStripMenuItem");
            this.penDashDashDotToolStripMenuItem.Tag = "PenDashDashDot";
            // 
            // penWidthToolStripMenuItem
            // 
            this.penWidthToolStripMenuItem.Name = "penWidthToolStripMenuItem";
            resources.ApplyResources(this.penWidthToolStripMenuItem, "penWidthToolStripMenuItem");
            // 
            // penStartAnchorToolStripMenuItem
            // 
            this.penStartAnchorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.penStartAnchorNoneToolStripMenuItem,
            this.penStartAnchorInsetArrowToolStripMenuItem,
            this.penStartAnchorTriangleArrowToolStripMenuItem,
            this.penStartAnchorLineArrowToolStripMenuItem,
            this.penStartAnchorCircleToolStripMenuItem,
            this.penStartAnchorSquareToolStripMenuItem});
            this.penStartAnchorToolStripMenuItem.Name = "penStartAnchorToolStripMenuItem";
            resources.ApplyResources(this.penStartAnchorToolStripMenuItem, "penStartAnchorToolStripMenuItem");
            this.penStartAnchorToolStripMenuItem.Tag = "PenStartAnchorDropDown";
            // 
            // penStartAnchorNoneToolStripMenuItem
            // 
            this.penStartAnchorNoneToolStripMenuItem.Name = "penStartAnchorNoneToolStripMenuItem";
            resources.ApplyResources(this.penStartAnchorNoneToolStripMenuItem, "penStartAnchorNoneToolStripMenuItem");
            this.penStartAnchorNoneToolStripMenuItem.Tag = "PenStartAnchorNone";
            // 
            // penStartAnchorInsetArrowToolStripMenuItem
            // 
            this.penStartAnchorInsetArrowToolStripMenuItem.Name = "penStartAnchorInsetArrowToolStripMenuItem";
            resources.ApplyResources(this.penStartAnchorInsetArrowToolStripMenuItem, "penStartAnchorInsetArrowToolStripMenuItem");
            this.penStartAnchorInsetArrowToolStripMenuItem.Tag = "PenStartAnchorInsetArrow";
            // 
            // penStartAnchorTriangleArrowToolStripMenuItem
            // 
            this.penStartAnchorTriangleArrowToolStripMenuItem.Name = "penStartAnchorTriangleArrowToolStripMenuItem";
            resources.ApplyResources(this.penStartAnchorTriangleArrowToolStripMenuItem, "penStartAnchorTriangleArrowToolStripMenuItem");
            this.penStartAnchorTriangleArrowToolStripMenuItem.Tag = "PenStartAnchorTriangleArrow";
            // 
            // penStartAnchorLineArrowToolStripMenuItem
            // 
            this.penStartAnchorLineArrowToolStripMenuItem.Name = "penStartAnchorLineArrowToolStripMenuItem";
            resources.ApplyResources(this.penStartAnchorLineArrowToolStripMenuItem, "penStartAnchorLineArrowToolStripMenuItem");
            this.penStartAnchorLineArrowToolStripMenuItem.Tag = "PenStartAnchorLineArrow";
            // 
            // penStartAnchorCircleToolStripMenuItem
            // 
            this.penStartAnchorCircleToolStripMenuItem.Name = "penStartAnchorCircleToolStripMenuItem";
            resources.ApplyResources(this.penStartAnchorCircleToolStripMenuItem, "penStartAnchorCircleToolStripMenuItem");
            this.penStartAnchorCircleToolStripMenuItem.Tag = "PenStartAnchorCircle";
            // 
            // penStartAnchorSquareToolStripMenuItem
            // 
            this.penStartAnchorSquareToolStripMenuItem.Name = "penStartAnchorSquareToolStripMenuItem";
            resources.ApplyResources(this.penStartAnchorSquareToolStripMenuItem, "penStartAnchorSquareToolStripMenuItem");
            this.penStartAnchorSquareToolStripMenuItem.Tag = "PenStartAnchorSquare";
            // 
            // penEndAnchorToolStripMenuItem
            // 
            this.penEndAnchorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.penEndAnchorNoneToolStripMenuItem,
            this.penEndAnchorInsetArrowToolStripMenuItem,
            this.penEndAnchorTriangleArrowToolStripMenuItem,
            this.penEndAnchorLineArrowToolStripMenuItem,
            this.penEndAnchorCircleToolStripMenuItem,
            this.penEndAnchorSquareToolStripMenuItem});
            this.penEndAnchorToolStripMenuItem.Name = "penEndAnchorToolStripMenuItem";
            resources.ApplyResources(this.penEndAnchorToolStripMenuItem, "penEndAnchorToolStripMenuItem");
            this.penEndAnchorToolStripMenuItem.Tag = "PenEndAnchorDropDown";
            // 
            // penEndAnchorNoneToolStripMenuItem
            // 
            this.penEndAnchorNoneToolStripMenuItem.Name = "penEndAnchorNoneToolStripMenuItem";
            resources.ApplyResources(this.penEndAnchorNoneToolStripMenuItem, "penEndAnchorNoneToolStripMenuItem");
            this.penEndAnchorNoneToolStripMenuItem.Tag = "PenEndAnchorNone";
            // 
            // penEndAnchorInsetArrowToolStripMenuItem
            // 
            this.penEndAnchorInsetArrowToolStripMenuItem.Name = "penEndAnchorInsetArrowToolStripMenuItem";
            resources.ApplyResources(this.penEndAnchorInsetArrowToolStripMenuItem, "penEndAnchorInsetArrowToolStripMenuItem");
            this.penEndAnchorInsetArrowToolStripMenuItem.Tag = "PenEndAnchorInsetArrow";
            // 
            // penEndAnchorTriangleArrowToolStripMenuItem
            // 
            this.penEndAnchorTriangleArrowToolStripMenuItem.Name = "penEndAnchorTriangleArrowToolStripMenuItem";
            resources.ApplyResources(this.penEndAnchorTriangleArrowToolStripMenuItem, "penEndAnchorTriangleArrowToolStripMenuItem");
            this.penEndAnchorTriangleArrowToolStripMenuItem.Tag = "PenEndAnchorTriangleArrow";
            // 
            // penEndAnchorLineArrowToolStripMenuItem
            // 
            this.penEndAnchorLineArrowToolStripMenuItem.Name = "penEndAnchorLineArrowToolStripMenuItem";
            resources.ApplyResources(this.penEndAnchorLineArrowToolStripMenuItem, "penEndAnchorLineArrowToolStripMenuItem");
            this.penEndAnchorLineArrowToolStripMenuItem.Tag = "PenEndAnchorLineArrow";
            // 
            // penEndAnchorCircleToolStripMenuItem
            // 
            this.penEndAnchorCircleToolStripMenuItem.Name = "penEndAnchorCircleToolStripMenuItem";
            resources.ApplyResources(this.penEndAnchorCircleToolStripMenuItem, "penEndAnchorCircleToolStripMenuItem");
            this.penEndAnchorCircleToolStripMenuItem.Tag = "PenEndAnchorCircle";
            // 
            // penEndAnchorSquareToolStripMenuItem
            // 
            this.penEndAnchorSquareToolStripMenuItem.Name = "penEndAnchorSquareToolStripMenuItem";
            resources.ApplyResources(this.penEndAnchorSquareToolStripMenuItem, "penEndAnchorSquareToolStripMenuItem");
            this.penEndAnchorSquareToolStripMenuItem.Tag = "PenEndAnchorSquare";
            // 
            // brushToolStripDropDownButton
            // 
            this.brushToolStripDropDownButton.AutoToolTip = false;
            this.brushToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.brushToolStripDropDownButton, "brushToolStripDropDownButton");
            this.brushToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.brushToolStripDropDownButton.Name = "brushToolStripDropDownButton";
            // 
            // effectToolStripDropDownButton
            // 
            this.effectToolStripDropDownButton.AutoToolTip = false;
            this.effectToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.effectToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.effectNoneToolStripMenuItem,
            this.effectShadowToolStripMenuItem,
            this.effectReflectionToolStripMenuItem});
            resources.ApplyResources(this.effectToolStripDropDownButton, "effectToolStripDropDownButton");
            this.effectToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.effectToolStripDropDownButton.Name = "effectToolStripDropDownButton";
            // 
            // effectNoneToolStripMenuItem
            // 
            this.effectNoneToolStripMenuItem.Name = "effectNoneToolStripMenuItem";
            resources.ApplyResources(this.effectNoneToolStripMenuItem, "effectNoneToolStripMenuItem");
            this.effectNoneToolStripMenuItem.Tag = "EffectNone";
            // 
            // effectShadowToolStripMenuItem
            // 
            resources.ApplyResources(this.effectShadowToolStripMenuItem, "effectShadowToolStripMenuItem");
            this.effectShadowToolStripMenuItem.Name = "effectShadowToolStripMenuItem";
            this.effectShadowToolStripMenuItem.Tag = "EffectShadow";
            // 
            // effectReflectionToolStripMenuItem
            // 
            resources.ApplyResources(this.effectReflectionToolStripMenuItem, "effectReflectionToolStripMenuItem");
            this.effectReflectionToolStripMenuItem.Name = "effectReflectionToolStripMenuItem";
            this.effectReflectionToolStripMenuItem.Tag = "EffectReflection";
            // 
            // shadowControl
            // 
            this.shadowControl.BackColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.shadowControl, "shadowControl");
            this.shadowControl.Name = "shadowControl";
            // 
            // templateNaviToolStrip
            // 
            this.templateNaviToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.templateNaviToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.naviEditToolStripButton,
            this.naviCopyToolStripButton,
            this.naviCutToolStripButton,
            this.naviPasteToolStripButton,
            this.naviZoomToolStripDropDownButton,
            this.naviPrintManuscriptPapertoolStripButton});
            resources.ApplyResources(this.templateNaviToolStrip, "templateNaviToolStrip");
            this.templateNaviToolStrip.Name = "templateNaviToolStrip";
            // 
            // naviEditToolStripButton
            // 
            this.naviEditToolStripButton.AutoToolTip = false;
            this.naviEditToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.naviEditToolStripButton, "naviEditToolStripButton");
            this.naviEditToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.naviEditToolStripButton.Name = "naviEditToolStripButton";
            this.naviEditToolStripButton.Tag = "Edit";
            // 
            // naviCopyToolStripButton
            // 
            this.naviCopyToolStripButton.AutoToolTip = false;
            this.naviCopyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.naviCopyToolStripButton, "naviCopyToolStripButton");
            this.naviCopyToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.naviCopyToolStripButton.Name = "naviCopyToolStripButton";
            this.naviCopyToolStripButton.Tag = "Copy";
            // 
            // naviCutToolStripButton
            // 
            this.naviCutToolStripButton.AutoToolTip = false;
            this.naviCutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.naviCutToolStripButton, "naviCutToolStripButton");
            this.naviCutToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.naviCutToolStripButton.Name = "naviCutToolStripButton";
            this.naviCutToolStripButton.Tag = "Cut";
            // 
            // naviPasteToolStripButton
            // 
            this.naviPasteToolStripButton.AutoToolTip = false;
            this.naviPasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.naviPasteToolStripButton, "naviPasteToolStripButton");
            this.naviPasteToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.naviPasteToolStripButton.Name = "naviPasteToolStripButton";
            this.naviPasteToolStripButton.Tag = "Paste";
            // 
            // naviZoomToolStripDropDownButton
            // 
            this.naviZoomToolStripDropDownButton.AutoToolTip = false;
            this.naviZoomToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.naviZoomToolStripDropDownButton, "naviZoomToolStripDropDownButton");
            this.naviZoomToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.naviZoomToolStripDropDownButton.Name = "naviZoomToolStripDropDownButton";
            // 
            // naviPrintManuscriptPapertoolStripButton
            // 
            this.naviPrintManuscriptPapertoolStripButton.AutoToolTip = false;
            this.naviPrintManuscriptPapertoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.naviPrintManuscriptPapertoolStripButton, "naviPrintManuscriptPapertoolStripButton");
            this.naviPrintManuscriptPapertoolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.naviPrintManuscriptPapertoolStripButton.Name = "naviPrintManuscriptPapertoolStripButton";
            this.naviPrintManuscriptPapertoolStripButton.Tag = "PrintManuscriptPaper";
            // 
            // textVerticalAlignDropDown
            // 
            this.textVerticalAlignDropDown.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripSeparator7,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7});
            this.textVerticalAlignDropDown.Name = "textVerticalAlignContextMenuStrip";
            resources.ApplyResources(this.textVerticalAlignDropDown, "textVerticalAlignDropDown");
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Tag = "TextAlignNear";
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Tag = "TextAlignCenter";
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Tag = "TextAlignFar";
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Tag = "TextAlignBothEnds";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Tag = "TextLineAlignNear";
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Tag = "TextLineAlignCenter";
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Tag = "TextLineAlignFar";
            // 
            // textHorizontalAlignDropDown
            // 
            this.textHorizontalAlignDropDown.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textAlignNearToolStripMenuItem,
            this.textAlignCenterToolStripMenuItem,
            this.textAlignFarToolStripMenuItem,
            this.textAlignBothEndsToolStripMenuItem,
            this.toolStripSeparator21,
            this.textLineAlignNearToolStripMenuItem,
            this.textLineAlignCenterToolStripMenuItem,
            this.textLineAlignFarToolStripMenuItem});
            this.textHorizontalAlignDropDown.Name = "textHorizontalAlignDropDown";
            resources.ApplyResources(this.textHorizontalAlignDropDown, "textHorizontalAlignDropDown");
            // 
            // textAlignNearToolStripMenuItem
            // 
            resources.ApplyResources(this.textAlignNearToolStripMenuItem, "textAlignNearToolStripMenuItem");
            this.textAlignNearToolStripMenuItem.Name = "textAlignNearToolStripMenuItem";
            this.textAlignNearToolStripMenuItem.Tag = "TextAlignNear";
            // 
            // textAlignCenterToolStripMenuItem
            // 
            resources.ApplyResources(this.textAlignCenterToolStripMenuItem, "textAlignCenterToolStripMenuItem");
            this.textAlignCenterToolStripMenuItem.Name = "textAlignCenterToolStripMenuItem";
            this.textAlignCenterToolStripMenuItem.Tag = "TextAlignCenter";
            // 
            // textAlignFarToolStripMenuItem
            // 
            resources.ApplyResources(this.textAlignFarToolStripMenuItem, "textAlignFarToolStripMenuItem");
            this.textAlignFarToolStripMenuItem.Name = "textAlignFarToolStripMenuItem";
            this.textAlignFarToolStripMenuItem.Tag = "TextAlignFar";
            // 
            // textAlignBothEndsToolStripMenuItem
            // 
            resources.ApplyResources(this.textAlignBothEndsToolStripMenuItem, "textAlignBothEndsToolStripMenuItem");
            this.textAlignBothEndsToolStripMenuItem.Name = "textAlignBothEndsToolStripMenuItem";
            this.textAlignBothEndsToolStripMenuItem.Tag = "TextAlignBothEnds";
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // textLineAlignNearToolStripMenuItem
            // 
            resources.ApplyResources(this.textLineAlignNearToolStripMenuItem, "textLineAlignNearToolStripMenuItem");
            this.textLineAlignNearToolStripMenuItem.Name = "textLineAlignNearToolStripMenuItem";
            this.textLineAlignNearToolStripMenuItem.Tag = "TextLineAlignNear";
            // 
            // textLineAlignCenterToolStripMenuItem
            // 
            resources.ApplyResources(this.textLineAlignCenterToolStripMenuItem, "textLineAlignCenterToolStripMenuItem");
            this.textLineAlignCenterToolStripMenuItem.Name = "textLineAlignCenterToolStripMenuItem";
            this.textLineAlignCenterToolStripMenuItem.Tag = "TextLineAlignCenter";
            // 
            // textLineAlignFarToolStripMenuItem
            // 
            resources.ApplyResources(this.textLineAlignFarToolStripMenuItem, "textLineAlignFarToolStripMenuItem");
            this.textLineAlignFarToolStripMenuItem.Name = "textLineAlignFarToolStripMenuItem";
            this.textLineAlignFarToolStripMenuItem.Tag = "TextLineAlignFar";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.shadowControl);
            this.Controls.Add(this.templateNaviToolStrip);
            this.Controls.Add(this.editToolStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.defaultContextMenuStrip.ResumeLayout(false);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.editToolStrip.ResumeLayout(false);
            this.editToolStrip.PerformLayout();
            this.templateNaviToolStrip.ResumeLayout(false);
            this.templateNaviToolStrip.PerformLayout();
            this.textVerticalAlignDropDown.ResumeLayout(false);
            this.textHorizontalAlignDropDown.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
