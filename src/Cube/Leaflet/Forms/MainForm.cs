/*
 * Main editor window that holds the open leaflet project, its command manager, an optional preview
 * command, the recent-file list and every menu, toolbar and context-menu control. The constructor
 * only stores its arguments and wires up the idle handler, the edit view and a short refresh
 * timer; it does not subscribe to the project or create a command manager. OnLoad then builds the
 * tool strips and UI commands, starts the backup timer and configures the pocket bar and shared
 * drop-downs. At the end it reassigns Project to itself, so the Project setter runs and does the
 * project wiring. Every later project swap goes through that same setter, which releases the old
 * project, command manager and preview together and then refreshes the view, caption and toolbars.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.Balloons;
using TelbeRo.Common.File;
using TelbeRo.Common.Settings;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Common;
using TelbeRo.Cube.Common.Pocket;
using TelbeRo.Cube.Leaflet.Agents;
using TelbeRo.Cube.Leaflet.Commands;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Projects;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using DrawMode = System.Windows.Forms.DrawMode;

namespace TelbeRo.Cube.Leaflet.Forms
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// The open project. The constructor stores it without subscribing to DataChanged; that
        /// subscription is made only when the Project setter runs, which OnLoad forces.
        /// </summary>
        private Project project;
        /// <summary>
        /// Stays null from construction until OnLoad reassigns Project. After that it is rebuilt on
        /// every project swap, so undo history never carries over from one project to the next.
        /// </summary>
        private CommandManager commandManager;

        /// <summary>
        /// An empty string marks a project that has no file yet; ProjectTitle checks Length &gt; 0
        /// to choose between the file name and the default title, so this must not be null.
        /// </summary>
        private string projectPathName = "";

        /// <summary>
        /// Non-null only while a preview is active, which IsPreviewing reports. The Project setter
        /// releases it along with the old project.
        /// </summary>
        private LeafletCommand previewCommand;

        private RecentFiles recentFiles;

        private UICommandManager<UICommand> uiCommandManager = new UICommandManager<UICommand>();

        private uint lastPocketBarShownTime;

        private TemplateNaviHeaderControl templateNaviHeaderControl;
        private TemplateNaviFooterControl templateNaviFooterControl;

        #region ツールバー項目用コントロール
        private ToolStripControlHost fontFaceToolStripControlHost;   // FontComboBox を配置する ToolStripControlHost
        private ToolStripControlHost fontSizeToolStripControlHost;   // FontSizeComboBox を配置する ToolStripControlHost
        /// <summary>
        /// OwnerDrawVariable makes the combo box ask for each item's height through MeasureItem.
        /// With IntegralHeight on, the 600-pixel DropDownHeight acts as a ceiling and the list
        /// shows only whole items.
        /// </summary>
        private FontComboBoxEx fontFaceComboBox = new FontComboBoxEx() { Width = 150, DrawMode = DrawMode.OwnerDrawVariable, DropDownHeight = 600, IntegralHeight = true };
        /// <summary>
        /// OwnerDrawFixed gives every size entry the same height, so the 320-pixel drop-down with
        /// IntegralHeight holds a fixed whole number of rows.
        /// </summary>
        private ComboBoxEx fontSizeComboBox = new ComboBoxEx() { Width = 60, DrawMode = DrawMode.OwnerDrawFixed, DropDownHeight = 320, IntegralHeight = true };
        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread and may touch controls directly. The
        /// constructor sets its interval and handler.
        /// </summary>
        private Timer updateToolStripItemsDelayTimer = new Timer();
        #endregion

        #region BalloonManager
        /// <summary>
        /// Keyed by BalloonID. Other parts of the editor reach it through the BalloonManager
        /// property below.
        /// </summary>
        private BalloonManager<BalloonID> balloonManager = new BalloonManager<BalloonID>();
        internal BalloonManager<BalloonID> BalloonManager
        {
            get { return this.balloonManager; }
        }
        #endregion

        /// <summary>
        /// Nullable, so null is a distinct state from every DrawObjectKind value. It starts at
        /// Begin, not null.
        /// </summary>
        private Draws.DrawObject.DrawObjectKind? editToolStripObjectKind = Draws.DrawObject.DrawObjectKind.Begin;

        #region Designer controls
        private MenuStripEx menuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private EditView editView;
        private ToolStripMenuItem partsToolStripMenuItem;
        private ToolStripMenuItem insertQRCodeToolStripMenuItem;
        private ContextMenuStrip defaultContextMenuStrip;
        private ToolStripMenuItem groupToolStripMenuItem;
        private ToolStripMenuItem ungroupToolStripMenuItem;
        private ToolStripMenuItem cmCutToolStripMenuItem;
        private ToolStripMenuItem cmCopyTtoolStripMenuItem;
        private ToolStripMenuItem cmPasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem cmEditToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem cmGroupToolStripMenuItem;
        private ToolStripMenuItem cmUngroupToolStripMenuItem;
        private ShadowControl shadowControl;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem printGenkouToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem exportImageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem printPosterToolStripMenuItem;
        private ToolStripMenuItem cmTextDefaultToolStripMenuItem;
        private ToolStripMenuItem insertImageTemplateToolStripMenuItem;
        private ToolStripEx mainToolStrip;
        private ToolStripButton pocketToolStripButton;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton openToolStripButton;
        private ToolStripButton saveToolStripButton;
        private ToolStripButton printToolStripButton;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton insertTextToolStripButton;
        private ToolStripDropDownButton shapeToolStripDropDownButton;
        private ToolStripDropDownButton textArtToolStripDropDownButton;
        private ToolStripButton iInsertGraphToolStripButton;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton undoToolStripButton;
        private ToolStripButton redoToolStripButton;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton cutToolStripButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton pasteToolStripButton;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripSplitButton orderTopToolStripSplitButton;
        private ToolStripSplitButton orderBottomToolStripSplitButton;
        private ToolStripDropDownButton toolStripDropDownButton3;
        private ToolStripMenuItem shapeLineToolStripMenuItem;
        private ToolStripMenuItem shapeRectToolStripMenuItem;
        private ToolStripMenuItem shapeRoundedRectToolStripMenuItem;
        private ToolStripMenuItem shapeArrowToolStripMenuItem;
        private ToolStripMenuItem shapeTriangleToolStripMenuItem;
        private ToolStripMenuItem shapeEllipseToolStripMenuItem;
        private ToolStripMenuItem shapeEllipseBalloonToolStripMenuItem;
        private ToolStripMenuItem shapeCloudBalloonToolStripMenuItem;
        private ToolStripMenuItem layoutLeftToolStripMenuItem;
        private ToolStripMenuItem layoutCenterToolStripMenuItem;
        private ToolStripMenuItem layoutRightToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem layoutTopToolStripMenuItem;
        private ToolStripMenuItem layoutMiddleToolStripMenuItem;
        private ToolStripMenuItem layoutBottomToolStripMenuItem;
        private ToolStripMenuItem insertTextArt2DToolStripMenuItem;
        private ToolStripMenuItem insertTextArt3DToolStripMenuItem;
        private ToolStripMenuItem orderUpperToolStripMenuItem;
        private ToolStripMenuItem orderTopToolStripMenuItem;
        private ToolStripMenuItem orderUnderToolStripMenuItem;
        private ToolStripMenuItem orderButtomToolStripMenuItem;
        private ToolStripEx editToolStrip;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton lockToolStripButton;
        private ToolStripButton editToolStripButton;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton textBoldToolStripButton;
        private ToolStripButton textRubyToolStripButton;
        private ToolStripDropDownButton textStyleToolStripDropDownButton;
        private ToolStripDropDownButton textAlignmentToolStripDropDownButton;
        private ToolStripDropDownButton textAdjustToolStripDropDownButton;
        private ToolStripDropDownButton textDirectionToolStripDropDownButton;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripDropDownButton penToolStripDropDownButton;
        private ToolStripDropDownButton brushToolStripDropDownButton;
        private ToolStripDropDownButton effectToolStripDropDownButton;
        private ToolStripDropDownButton textColorToolStripDropDownButton;
        private ToolStripMenuItem textUpperToolStripMenuItem;
        private ToolStripMenuItem textUnderToolStripMenuItem;
        private ToolStripMenuItem textPowerToolStripMenuItem;
        private ToolStripMenuItem textPowerNoneToolStripMenuItem;
        private ToolStripMenuItem textPowerBlackToolStripMenuItem;
        private ToolStripMenuItem textPowerWhiteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem textEdgeColorToolStripMenuItem;
        private ToolStripMenuItem textEdgeWidthToolStripMenuItem;
        private ToolStripMenuItem textEdgeWidthThinToolStripMenuItem;
        private ToolStripMenuItem textEdgeWidthHeavyToolStripMenuItem;
        private ToolStripMenuItem textCharSpaceToolStripMenuItem;
        private ToolStripMenuItem textLineSpaceToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem textVLongToolStripMenuItem;
        private ToolStripMenuItem textHLongToolStripMenuItem;
        private ToolStripMenuItem textCharSpace085ToolStripMenuItem;
        private ToolStripMenuItem textCharSpace100ToolStripMenuItem;
        private ToolStripMenuItem textCharSpace125ToolStripMenuItem;
        private ToolStripMenuItem textHorizontalToolStripMenuItem;
        private ToolStripMenuItem textVerticalToolStripMenuItem;
        private ToolStripMenuItem penColorToolStripMenuItem;
        private ToolStripMenuItem penDashToolStripMenuItem;
        private ToolStripMenuItem penDashSolidToolStripMenuItem;
        private ToolStripMenuItem penDashDotToolStripMenuItem;
        private ToolStripMenuItem penDashDash1ToolStripMenuItem;
        private ToolStripMenuItem penDashDash2ToolStripMenuItem;
        private ToolStripMenuItem penDashDashDotToolStripMenuItem;
        private ToolStripMenuItem penWidthToolStripMenuItem;
        private ToolStripMenuItem penStartAnchorToolStripMenuItem;
        private ToolStripMenuItem penStartAnchorNoneToolStripMenuItem;
        private ToolStripMenuItem penStartAnchorInsetArrowToolStripMenuItem;
        private ToolStripMenuItem penStartAnchorTriangleArrowToolStripMenuItem;
        private ToolStripMenuItem penStartAnchorLineArrowToolStripMenuItem;
        private ToolStripMenuItem penStartAnchorCircleToolStripMenuItem;
        private ToolStripMenuItem penStartAnchorSquareToolStripMenuItem;
        private ToolStripMenuItem penEndAnchorToolStripMenuItem;
        private ToolStripMenuItem penEndAnchorNoneToolStripMenuItem;
        private ToolStripMenuItem penEndAnchorInsetArrowToolStripMenuItem;
        private ToolStripMenuItem penEndAnchorTriangleArrowToolStripMenuItem;
        private ToolStripMenuItem penEndAnchorLineArrowToolStripMenuItem;
        private ToolStripMenuItem penEndAnchorCircleToolStripMenuItem;
        private ToolStripMenuItem penEndAnchorSquareToolStripMenuItem;
        private ToolStripMenuItem effectNoneToolStripMenuItem;
        private ToolStripMenuItem effectShadowToolStripMenuItem;
        private ToolStripMenuItem effectReflectionToolStripMenuItem;
        private ToolStripMenuItem zoomToolStripMenuItem;
        private SplitContainerEx splitContainer;
        private PocketBar pocketBar;
        private ToolStripEx templateNaviToolStrip;
        private ToolStripButton naviCopyToolStripButton;
        private ToolStripButton naviCutToolStripButton;
        private ToolStripButton naviPasteToolStripButton;
        private ToolStripDropDownButton naviZoomToolStripDropDownButton;
        private ToolStripButton naviEditToolStripButton;
        private ToolStripButton naviPrintManuscriptPapertoolStripButton;
        private ToolStripMenuItem recent1ToolStripMenuItem;
        private ToolStripMenuItem recent2ToolStripMenuItem;
        private ToolStripMenuItem recent3ToolStripMenuItem;
        private ToolStripMenuItem recent4ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripMenuItem comparingToolStripMenuItem;
        private ToolStripMenuItem insertTextToolStripMenuItem;
        private ToolStripMenuItem shapeToolStripMenuItem;
        private ToolStripMenuItem textArtToolStripMenuItem;
        private ToolStripMenuItem insertGraphToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem editObjectToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem pocketToolStripMenuItem;
        private ToolStripMenuItem layoutToolStripMenuItem;
        private ToolStripMenuItem orderBottomToolStripMenuItem2;
        private ToolStripMenuItem orderUnderToolStripMenuItem2;
        private ToolStripMenuItem orderUpperToolStripMenuItem2;
        private ToolStripMenuItem orderTopToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripMenuItem layoutLeftToolStripMenuItem2;
        private ToolStripMenuItem layoutCenterToolStripMenuItem2;
        private ToolStripMenuItem layoutRightToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripMenuItem layoutTopToolStripMenuItem2;
        private ToolStripMenuItem layoutMiddleToolStripMenuItem2;
        private ToolStripMenuItem layoutBottomToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator30;
        private ToolStripMenuItem lockToolStripMenuItem;
        private ToolStripMenuItem paperToolStripMenuItem;
        private ToolStripButton deleteToolStripButton;
        private ToolStripButton printManuscriptPaperToolStripButton;
        private ToolStripMenuItem cmDeleteToolStripMenuItem;
        private ContextMenuStrip textVerticalAlignDropDown;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ContextMenuStrip textHorizontalAlignDropDown;
        private ToolStripMenuItem textAlignNearToolStripMenuItem;
        private ToolStripMenuItem textAlignCenterToolStripMenuItem;
        private ToolStripMenuItem textAlignFarToolStripMenuItem;
        private ToolStripMenuItem textAlignBothEndsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem textLineAlignNearToolStripMenuItem;
        private ToolStripMenuItem textLineAlignCenterToolStripMenuItem;
        private ToolStripMenuItem textLineAlignFarToolStripMenuItem;
        private ToolStripMenuItem imageTemplateTextToolStripMenuItem;
        private ToolStripMenuItem gcToolStripMenuItem;
        private ToolStripMenuItem textItalicToolStripMenuItem;
        private ToolStripMenuItem textUnderlineToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator31;
        private ToolStripDropDownButton textLModeToolStripDropDownButton;
        private ToolStripMenuItem textLModeNoneToolStripMenuItem;
        private ToolStripMenuItem textLModeTopLeftToolStripMenuItem;
        private ToolStripMenuItem textLModeTopRightToolStripMenuItem;
        private ToolStripMenuItem textLModeBottomLeftToolStripMenuItem;
        private ToolStripMenuItem textLModeBottomRightToolStripMenuItem;
        private ToolStripDropDownButton backColorToolStripDropDownButton;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem exportPdfToolStripMenuItem;
        private ToolStripMenuItem backColorToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator32;
        private ToolStripMenuItem orderToolStripMenuItem;
        private ToolStripMenuItem cmOrderTopToolStripMenuItem;
        private ToolStripMenuItem cmOrderUpperToolStripMenuItem;
        private ToolStripMenuItem cmOrderUnderToolStripMenuItem;
        private ToolStripMenuItem cmOrderBottomToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripMenuItem helpIndexToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator34;
        #endregion

        /// <summary>
        /// The caller supplies the project, its path (empty when untitled) and the shared
        /// recent-file list.
        /// </summary>
        internal MainForm(Project project, string projectPathName, RecentFiles recentFiles)
        {
            // Agent
            if (Program.CommandLineArgs.IsAgent)
            {
                // Agent mode is set up first, before the splash screen and before any control
                // exists.
                LeafletAgent.Instance.Initialize(Program.CommandLineArgs.AgentScriptPath);
            }

            WaitForm.ShowSplash();

            // Application.Idle fires only when the message loop runs out of messages. Subscribing
            // before InitializeComponent is harmless, because the handler cannot run until this
            // constructor returns to the loop.
            Application.Idle += new EventHandler(Application_Idle);

            InitializeComponent();

            // Set after InitializeComponent so it replaces whatever icon the designer code
            // assigned.
            Icon = Properties.Resources.leaflet;

            this.recentFiles = recentFiles;
            this.project = project;
            // These go straight into the fields and bypass the Project setter. DataChanged is
            // therefore not hooked yet, and commandManager remains null until OnLoad.
            this.projectPathName = projectPathName;        

            // Gives the edit view its back-reference to this form. It must come after
            // InitializeComponent, which is where editView is created.
            this.editView.MainForm = this;

            this.updateToolStripItemsDelayTimer.Interval = 10;
            // Each tick calls UpdateToolStripItems(false) on the UI thread about every 10 ms while
            // the timer is enabled.
            this.updateToolStripItemsDelayTimer.Tick += delegate(object _, EventArgs __) { this.UpdateToolStripItems(false); };
        }

        #region Property

        internal Project Project
        {
            get { return this.project; }
    
            set
            {
                // The handler is detached first so the outgoing project can no longer call
                // OnDataChanged on this form once it is released.
                if (project != null)
                {
                    project.DataChanged -= new Project.DataChangedEventHandler(this.OnDataChanged);
                }

                // Project, command manager and preview are released as one set. A preview or undo
                // history never outlives the project it belonged to.
                Utility.ReleaseObj(ref project);
                Utility.ReleaseObj(ref commandManager);
                Utility.ReleaseObj(ref previewCommand);

                project = value;
                // value must not be null, because its DataChanged event is subscribed to right
                // away. A null value would throw after the old project had already been released.
                project.DataChanged += new Project.DataChangedEventHandler(this.OnDataChanged);
                // The new command manager takes the current RestoredBackup flag. The flag is then
                // cleared, so a later project swap passes false unless something sets it again.
                commandManager = new CommandManager(this.RestoredBackup);
                this.RestoredBackup = false;

                // Refreshes run in this order: edit view, caption, template-navi step, edit tool
                // strip, and finally the toolbar buttons, which then read the new project and
                // command manager.
                editView.UpdateUnprintablePath();
                editView.UpdateClient();
                UpdateCaption();
                UpdateTemplateNaviStep();
                this.UpdateEditToolStripContents();

                // Run directly rather than through the delay timer, so the toolbars match the new
                // project as soon as the setter returns.
                UpdateToolStripItems(false);
            }
        }

        internal CommandManager CommandManager
        {
            get { return this.commandManager; }
        }

        internal ContextMenuStrip DefaultContextMenuStrip
        {
            get { return this.defaultContextMenuStrip; }
        }

        /// <summary>
        /// True exactly while previewCommand holds a command.
        /// </summary>
        internal bool IsPreviewing
        {
            get { return this.previewCommand != null; }
        }

        internal EditView EditView
        {
            get { return editView; }
        }

        /// <summary>背景色として有効な色のリストです。</summary>
        private static Color[] BackgroundPalette
        {
            get
            {
                // Returns a new 40-entry array on every call, so a caller that changes its copy
                // cannot affect the palette other callers get.
                return new Color[] {
					Color.FromArgb(0 , 0 , 0),
					Color.FromArgb(230 , 163 , 66),
					Color.FromArgb(242 , 85 , 65),
					Color.FromArgb(184 , 99 , 162),
					Color.FromArgb(93 , 182 , 231),
					Color.FromArgb(68 , 175 , 53),
					Color.FromArgb(141 , 195 , 62),
					Color.FromArgb(255 , 191 , 61),
					Color.FromArgb(102 , 102 , 102),
					Color.FromArgb(240 , 180 , 84),
					Color.FromArgb(237 , 121 , 97),
					Color.FromArgb(194 , 133 , 183),
					Color.FromArgb(110 , 194 , 237),
					Color.FromArgb(108 , 186 , 90),
					Color.FromArgb(168 , 207 , 94),
					Color.FromArgb(252 , 210 , 91),
					Color.FromArgb(153 , 153 , 153),
					Color.FromArgb(249 , 197 , 102),
					Color.FromArgb(241 , 154 , 134),
					Color.FromArgb(215 , 159 , 197),
					Color.FromArgb(158 , 213 , 243),
					Color.FromArgb(137 , 198 , 129),
					Color.FromArgb(181 , 213 , 117),
					Color.FromArgb(255 , 231 , 146),
					Color.FromArgb(204 , 204 , 204),
					Color.FromArgb(251 , 220 , 163),
					Color.FromArgb(244 , 176 , 161),
					Color.FromArgb(226 , 173 , 205),
					Color.FromArgb(186 , 223 , 246),
					Color.FromArgb(165 , 210 , 161),
					Color.FromArgb(204 , 223 , 128),
					Color.FromArgb(255 , 240 , 161),
					Color.FromArgb(255 , 255 , 255),
					Color.FromArgb(253 , 237 , 209),
					Color.FromArgb(247 , 198 , 189),
					Color.FromArgb(239 , 206 , 226),
					Color.FromArgb(210 , 236 , 250),
					Color.FromArgb(190 , 223 , 194),
					Color.FromArgb(226 , 234 , 163),
					Color.FromArgb(255 , 250 , 198)
				};
            }
        }

        private string ProjectTitle
        {
            get
            {
                // Fixed default title for a project that has not been saved to a file yet.
                string title = "新しいリーフレット";
                if (projectPathName.Length > 0)
                {
                    // Only the last path segment is shown; for example, a path ending in "sample"
                    // gives the title "sample".
                    title = Path.GetFileName(projectPathName);
                }
                return title;
            }
        }

        #endregion

        #region Override

        protected override void OnLoad(EventArgs e)
        {
            // The base call comes first, so Load subscribers run before the tool strips, commands
            // and project wiring below exist.
            base.OnLoad(e);

            // Tool strips are built before the UI commands, and both are ready before the Project
            // reassignment below refreshes them.
            InitializeToolStrips();
            InitializeUICommands();
            // Starts periodic backups, with OnBackupTimer as the callback.
            this.backupManager.StartTimer(this.OnBackupTimer);

            // Outside template-navi mode, the pocket bar also lists leaflet project files and
            // plain text files.
            if (this.project.IsTemplateNavi == false)
            {
                this.pocketBar.ExtensionList.Add(Project.FileExt);
                this.pocketBar.ExtensionList.Add(".txt");
            }

            // Audio and video entries are removed in both modes, after any additions above.
            this.pocketBar.ExtensionList.Remove(".wav");
            this.pocketBar.ExtensionList.Remove(".avi");

            // Registers a thumbnail source for leaflet files in the pocket bar.
            this.pocketBar.FileThumbnailers.Add(new LeafletFileThumbnailer());

            // Closing the pocket bar goes through the same OnPocket handler as the Pocket command,
            // so both paths update the UI the same way.
            this.pocketBar.Close += new EventHandler(
                delegate(object _, EventArgs __) { OnPocket(UICommand.Pocket, null, null, false); });

            // Zoom ドロップダウンボタンの設定
            this.zoomToolStripMenuItem.DropDown = new ZoomControlDropDown(new ZoomControlSource(this));

            // Zoom ドロップダウンボタンの設定(テンプレートナビ)
            this.naviZoomToolStripDropDownButton.DropDown = this.zoomToolStripMenuItem.DropDown;

            // The Shape and Text Art menu items reuse the toolbar buttons' drop-downs, so the menu
            // and the toolbar always show the same entries.
            this.shapeToolStripMenuItem.DropDown = this.shapeToolStripDropDownButton.DropDown;
            this.textArtToolStripMenuItem.DropDown = this.textArtToolStripDropDownButton.DropDown;

            #region テンプレートナビ用ツールバー設定
            ToolStripProfessionalRenderer renderer = new NaviToolStripProfessionalRenderer();
            // The template-navi toolbar uses its own renderer with square corners instead of
            // rounded ones.
            renderer.RoundedEdges = false;

            this.templateNaviToolStrip.Renderer = renderer;
            #endregion

            #region メニューのイメージを更新
            // Context-menu and toolbar layout items borrow icons from their main-menu
            // counterparts, so each icon is defined in one place in the designer.
            this.cmCutToolStripMenuItem.Image = this.cutToolStripMenuItem.Image;
            this.cmCopyTtoolStripMenuItem.Image = this.copyToolStripMenuItem.Image;
            this.cmPasteToolStripMenuItem.Image = this.pasteToolStripMenuItem.Image;
            this.cmDeleteToolStripMenuItem.Image = this.deleteToolStripMenuItem.Image;
            this.cmEditToolStripMenuItem.Image = this.editObjectToolStripMenuItem.Image;
            this.cmOrderTopToolStripMenuItem.Image = this.orderTopToolStripMenuItem2.Image;
            this.cmOrderBottomToolStripMenuItem.Image = this.orderBottomToolStripMenuItem2.Image;
            this.layoutLeftToolStripMenuItem.Image = this.layoutLeftToolStripMenuItem2.Image;
            this.layoutCenterToolStripMenuItem.Image = this.layoutCenterToolStripMenuItem2.Image;
            this.layoutRightToolStripMenuItem.Image = this.layoutRightToolStripMenuItem2.Image;
            this.layoutTopToolStripMenuItem.Image = this.layoutTopToolStripMenuItem2.Image;
            this.layoutMiddleToolStripMenuItem.Image = this.layoutMiddleToolStripMenuItem2.Image;
            this.layoutBottomToolStripMenuItem.Image = this.layoutBottomToolStripMenuItem2.Image;
            #endregion

            // project is cleared before the reassignment so the setter skips its
            // unhook-and-release branch. Otherwise it would pass this same instance to
            // Utility.ReleaseObj and then reinstall it.
            var prj = this.Project;
            this.project = null;
            // This runs the setter's full wiring for the project given to the constructor: it
            // hooks DataChanged, creates the command manager and refreshes the view, caption and
            // toolbars.
            this.Project = prj;

            // Runs only after the project is fully installed and the UI has been refreshed.
            MirumiruCustom();

            // Maximizing is the last step, after all controls and the project are in place.
            this.WindowState = FormWindowState.Maximized;
        }

        #endregion
    }
}
