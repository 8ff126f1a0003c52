/*
 * Drives the composite-graph detail page, where one panel edits the line axis and the other the
 * bar axis of a shared GraphData. The line settings use the unsuffixed members and State.Scale;
 * the bar settings use the members ending in 2 and the CompositGraphState's Scale2. Load connects
 * the preview to GraphData, retags the radio buttons and replaces the designer's numeric limits,
 * and OnPageActivated then copies GraphData into the controls and shows the line panel. Handlers
 * write each edit back into GraphData and repaint the preview, and the scale handlers read the
 * computed scale back after a Refresh. The GraphData redraw notification re-runs both scale
 * initialisers so the boxes follow recomputed scales.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TelbeRo.Cube.Common.Graph.States;

namespace TelbeRo.Cube.Common.Graph.Pages
{
	/// <summary>
	/// 詳細設定画面(複合グラフ)です。
	/// </summary>
	public partial class SetDetailCompositPage : GraphNaviPage
	{
		#region Member
		/// <summary>単位編集 表示ボタン制御<summary>
		private bool barUnitAttachBtnChecked;
		/// <summary>目盛り間隔編集 表示ボタン制御<summary>
		private bool barManualIntervalBtnChecked;
		/// <summary>単位編集 表示ボタン制御<summary>
		private bool lineUnitAttachBtnChecked;
		/// <summary>目盛り間隔編集 表示ボタン制御<summary>
		private bool lineManualIntervalBtnChecked;
		/// <summary>表示フォーマット<summary>
		private string formatString = "{0:" + GraphData.FormatString + "}";
		#endregion Member

		#region Constructor
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public SetDetailCompositPage()
		{
			// The designer controls must exist before any of them is configured, so this call
			// comes first.
			InitializeComponent();
			// Set here rather than in Load, so the value is already in place before the page is
			// first shown.
			graphPreviewWnd.StepNum = 5;
		}
		#endregion Constructor

		#region ControlEvents
		/// <summary>
		/// EnableVisualStylesしたとき用にNaviPageのLoadイベント使用せず
		/// </summary>
		private void SetDetailCompositPage_Load(object sender, EventArgs e)
		{
			// グラフ描画領域の設定
			graphPreviewWnd.GraphData = this.GraphData;
			// The preview draws from the same GraphData object that the handlers below modify, so
			// an Invalidate or Refresh is enough to show an edit.
			graphPreviewWnd.OutputSize = this.GraphNaviForm.OutputSize;
			// 色・棒の太さ変更ラジオ設定
			barColor1RadioBtn.Tag = GraphData.ColorType.Type1;
			// The color Tags become GraphData.ColorType values, replacing whatever the designer
			// stored; the line and bar sets use the same four types.
			barColor2RadioBtn.Tag = GraphData.ColorType.Type2;
			barColor3RadioBtn.Tag = GraphData.ColorType.Type3;
			barColor4RadioBtn.Tag = GraphData.ColorType.Type4;
			lineColor1RadioBtn.Tag = GraphData.ColorType.Type1;
			lineColor2RadioBtn.Tag = GraphData.ColorType.Type2;
			lineColor3RadioBtn.Tag = GraphData.ColorType.Type3;
			lineColor4RadioBtn.Tag = GraphData.ColorType.Type4;

			// These enum Tags replace the designer's string Tags "1", "2" and "3" on the bar-width
			// buttons.
			thinRadioBtn.Tag = GraphData.BarWidthType.Thin;
			normalRadioBtn.Tag = GraphData.BarWidthType.Normal;
			thickRadioBtn.Tag = GraphData.BarWidthType.Thick;

			// The designer's 0 to 100 limits on the scale boxes are replaced by GraphData's scale
			// range, so max and min accept the same span.
			barMaxNumTextBox.MaxValue = GraphData.ScaleMaxDataValue;
			barMaxNumTextBox.MinValue = GraphData.ScaleMinDataValue;
			barMinNumTextBox.MaxValue = GraphData.ScaleMaxDataValue;
			barMinNumTextBox.MinValue = GraphData.ScaleMinDataValue;
			// Only the upper limit of the interval box is replaced; its lower limit stays at the
			// designer's 0, and the Leave handler separately rejects 0 and negatives.
			barIntervalNumTextBox.MaxValue = GraphData.ScaleMaxDataValue;

			lineMaxNumTextBox.MaxValue = GraphData.ScaleMaxDataValue;
			lineMaxNumTextBox.MinValue = GraphData.ScaleMinDataValue;
			lineMinNumTextBox.MaxValue = GraphData.ScaleMaxDataValue;
			lineMinNumTextBox.MinValue = GraphData.ScaleMinDataValue;
			// The line boxes get exactly the same limits as the bar boxes above.
			lineIntervalNumTextBox.MaxValue = GraphData.ScaleMaxDataValue;

			/* パレット変更対策 >>> */
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetDetailCompositPage));
			// 余白対応
			barUnitTextPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barFontTextPanel.BackgroundImage")));
			// All nine text-entry panels share the one background image stored under
			// barFontTextPanel's resource key; barFontTextPanel itself receives it through
			// ApplyResources in InitializeComponent.
			barMaxTextPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barFontTextPanel.BackgroundImage")));
			barMinTextPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barFontTextPanel.BackgroundImage")));
			barIntervalTextPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barFontTextPanel.BackgroundImage")));
			lineFontTextPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barFontTextPanel.BackgroundImage")));
			lineUnitTextPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barFontTextPanel.BackgroundImage")));
			lineMaxTextPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barFontTextPanel.BackgroundImage")));
			lineMinTextPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barFontTextPanel.BackgroundImage")));
			lineIntervalTextPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barFontTextPanel.BackgroundImage")));
			/* <<< パレット変更対策 */

			// グラフ自動再描画通知
			this.GraphData.RedrawedByErrorComposit += new EventHandler(Redrawed);
			
		}
		#endregion ControlEvents

		#region SuperClassMethods
		/// <summary>画面のアクティベート時処理<summary>
		/// 画面のアクティベート時の画面初期化
		internal override void OnPageActivated()
		{
			//折れ線グラフ用詳細設定画面の初期化
			InitLineGraphTab();
			//棒グラフ用詳細設定画面の初期化
			InitBarGraphTab();
			// 棒グラフボタンは(OFF)失効 → 線グラフボタンを(ON)有効画面へ遷移
			barGraphRadioBtn.Checked = false;
			// Each activation resets the page to the line view, whichever panel was showing
			// before.
			lineGraphRadioBtn.Checked = true;
			barGraphPanel.Visible = false;
			lineGraphPanel.Visible = true;
		}
		#endregion SuperClassMethods

		#region Routines
		/// <summary>折線グラフのプロパティ表示設定<summary>
		private void InitLineGraphTab()
		{
			//フォントの大きさをテキストボックスに表示
			lineFontSizeNumTextBox.Text = this.GraphData.FontSize.ToString();

			//ラインの色がType2のとき
			if (this.GraphData.ColorPattern == GraphData.ColorType.Type2)
			{
				// Only one color button is checked, chosen by ColorPattern; any value other than
				// Type2, Type3 or Type4 falls back to color 1.
				lineColor2RadioBtn.Checked=true;
			}
			//ラインの色がType3のとき
			else if (this.GraphData.ColorPattern == GraphData.ColorType.Type3)
			{
				lineColor3RadioBtn.Checked=true;
			}
			//ラインの色がType4のとき
			else if (this.GraphData.ColorPattern == GraphData.ColorType.Type4)
			{
				lineColor4RadioBtn.Checked=true;
			}
			else
			{
				lineColor1RadioBtn.Checked=true;
			}

			//単位が非表示の時
			if (string.IsNullOrEmpty(this.GraphData.Unit))
			{
				// A null or empty Unit counts as "no unit", so the text box is left as it was and
				// only the detach button is checked.
				lineUnitDetachRadioBtn.Checked = true;
			}
			else
			{
				//単位を表示
				lineUnitAttachRadioBtn.Checked = true;
				// The unit text is filled only in the attach case; lineUnitAttachBtnChecked is not
				// touched here and changes only in the click and leave handlers.
				lineUnitTextBox.Text=this.GraphData.Unit;
			}
			//目盛りの間隔が自動設定の場合
			if(this.GraphData.AutoInterval)
			{
				// Checking these buttons only sets their state; the interval handlers are wired to
				// Click, not CheckedChanged, so no GraphData write happens here.
				lineAutoRadioBtn.Checked = true;
			}
			else
			{
			//目盛りの間隔が手動設定の場合
				lineManualRadioBtn.Checked = true;
			}
			//ラインが表示する場合
			if(this.GraphData.LineVisible)
			{
				// Checking the detach button raises lineDetachRadioBtn_CheckedChanged, which
				// writes LineVisible back and invalidates the preview.
				lineAttachRadioBtn.Checked = true;
			}
			else
			{
				lineDetachRadioBtn.Checked = true;
			}
			//マーカーが表示する場合
			if(this.GraphData.MarkerVisible)
			{
				markerAttachRadioBtn.Checked = true;
			}
			else
			{
				// As with the line buttons, markerDetachRadioBtn_CheckedChanged runs and writes
				// MarkerVisible back.
				markerDetachRadioBtn.Checked = true;
			}
			// 目盛り左側の編集エリア初期化
			InitLineScaleSettingTextBox();
		}

		/// <summary>目盛り左側エリアの表示設定<summary>
		private void InitLineScaleSettingTextBox()
		{
			//最大最小目盛り値が自動設定の場合
			if(this.GraphData.AutoMinMax)
			{
				// 上限目盛り値を表示データの最大値に設定
				lineMaxNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.ScaleMaxValue);
				// In auto mode this initialiser also writes the computed limits into
				// GraphData.MaxValue and MinValue, so it changes data as well as display; Redrawed
				// relies on it.
				this.GraphData.MaxValue = this.GraphData.State.Scale.ScaleMaxValue;
				// 下限目盛り値を表示データの最小値に設定
				lineMinNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.ScaleMinValue);
				this.GraphData.MinValue = this.GraphData.State.Scale.ScaleMinValue;
			}
			else
			{
			//最大最小目盛り値が手動設定の場合
				lineMaxNumTextBox.Text = string.Format(formatString, this.GraphData.MaxValue);
				// In manual mode the stored values are shown unchanged, using the same format
				// string as the computed ones.
				lineMinNumTextBox.Text = string.Format(formatString, this.GraphData.MinValue);
			}
			//目盛りの間隔が自動設定の場合
			if(this.GraphData.AutoInterval)
			{
				lineIntervalNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.Interval);
				// The auto interval is likewise copied from State.Scale into GraphData.Interval.
				this.GraphData.Interval = this.GraphData.State.Scale.Interval;
			}
			else
			{
			//目盛りの間隔が手動設定の場合
				lineIntervalNumTextBox.Text = string.Format(formatString, this.GraphData.Interval);
			}
		}

		/// <summary>棒グラフのプロパティ表示設定<summary>
		private void InitBarGraphTab()
		{
			//フォントの大きさをテキストボックスに表示
			barFontSizeNumTextBox.Text = this.GraphData.FontSize.ToString();

			//棒の色がType2のとき
			if (this.GraphData.ColorPattern2 == GraphData.ColorType.Type2)
			{
				// The bar colors follow ColorPattern2, and any value other than Type2, Type3 or
				// Type4 falls back to color 1.
				barColor2RadioBtn.Checked = true;
			}
			//棒の色がType3のとき
			else if (this.GraphData.ColorPattern2 == GraphData.ColorType.Type3)
			{
				barColor3RadioBtn.Checked = true;
			}
			//棒の色がType4のとき
			else if (this.GraphData.ColorPattern2 == GraphData.ColorType.Type4)
			{
				barColor4RadioBtn.Checked = true;
			}
			else
			{
				barColor1RadioBtn.Checked = true;
			}

			//単位が非表示の時
			if (string.IsNullOrEmpty(this.GraphData.Unit2))
			{
				// A null or empty Unit2 counts as no unit for the bar axis.
				barUnitDetachRadioBtn.Checked = true;
			}
			else
			{
				//単位を表示
				barUnitAttachRadioBtn.Checked = true;
				barUnitTextBox.Text=this.GraphData.Unit2;
			}
			//目盛りの間隔が自動設定の場合
			if(this.GraphData.AutoInterval2)
			{
				// As on the line side, only button state is set here; the interval handlers react
				// to Click.
				barAutoRadioBtn.Checked = true;
			}
			else
			{
			//目盛りの間隔が手動設定の場合
				barManualRadioBtn.Checked = true;
			}
			//棒の初期値設定
			if (this.GraphData.BarWidth == GraphData.BarWidthType.Thin)
			{
				// Any BarWidth other than Thin or Thick selects the normal button.
				thinRadioBtn.Checked = true;
			}
			else if (this.GraphData.BarWidth == GraphData.BarWidthType.Thick)
			{
				thickRadioBtn.Checked = true;
			}
			else
			{
				normalRadioBtn.Checked = true;
			}
			// 目盛り左側の編集エリア初期化
			InitBarScaleSettingTextBox();
		}

		/// <summary>目盛り左側エリアの表示設定<summary>
		private void InitBarScaleSettingTextBox()
		{
			//最大最小目盛り値が自動設定の場合
			if(this.GraphData.AutoMinMax2)
			{
				// The cast requires GraphData.State to be a CompositGraphState, otherwise it
				// throws InvalidCastException; Scale2 holds the bar axis, while the line tab uses
				// Scale.
				barMaxNumTextBox.Text = string.Format(formatString, ((CompositGraphState)(this.GraphData.State)).Scale2.ScaleMaxValue);
				// As on the line side, auto mode copies the computed bar limits back into
				// MaxValue2 and MinValue2.
				this.GraphData.MaxValue2 = ((CompositGraphState)(this.GraphData.State)).Scale2.ScaleMaxValue;
				barMinNumTextBox.Text = string.Format(formatString, ((CompositGraphState)(this.GraphData.State)).Scale2.ScaleMinValue);
				this.GraphData.MinValue2 = ((CompositGraphState)(this.GraphData.State)).Scale2.ScaleMinValue;
			}
			else
			{
			//最大最小目盛り値が手動設定の場合
				barMaxNumTextBox.Text = string.Format(formatString, this.GraphData.MaxValue2);
				// Manual bar limits are shown from the stored values.
				barMinNumTextBox.Text = string.Format(formatString, this.GraphData.MinValue2);
			}
			//目盛りの間隔が自動設定の場合
			if(this.GraphData.AutoInterval2)
			{
				// The auto bar interval is read from Scale2 and copied into Interval2.
				barIntervalNumTextBox.Text = string.Format(formatString, ((CompositGraphState)this.GraphData.State).Scale2.Interval);
				this.GraphData.Interval2 = ((CompositGraphState)this.GraphData.State).Scale2.Interval;
			}
			else
			{
			//目盛りの間隔が手動設定の場合
				barIntervalNumTextBox.Text = string.Format(formatString, this.GraphData.Interval2);
			}
		}
		#endregion Routines

		#region ControlEvents

		/// <summary>折れ線グラフボタン<summary>
		/// 折線グラフ用詳細設定画面の表示
		private void lineGraphRadioBtn_Click(object sender, System.EventArgs e)
		{
			// Switching only toggles panel visibility; both panels keep their values, which were
			// loaded together in OnPageActivated.
			barGraphPanel.Visible = false;
			lineGraphPanel.Visible = true;
		}

		/// <summary>棒グラフボタン<summary>
		/// 棒グラフ用詳細設定画面の表示
		private void barGraphRadioBtn_Click(object sender, System.EventArgs e)
		{
			// Hides the line panel and shows the bar panel, the reverse of the line button's
			// handler.
			lineGraphPanel.Visible = false;
			barGraphPanel.Visible = true;
		}

		/// <summary>折れ線グラフフォント下降ボタン<summary>
		private void lineSmallImageButton_Click(object sender, System.EventArgs e)
		{
			// IntTextUpDown changes the box text, and the result is parsed back into the shared
			// FontSize; the TextChanged handler also mirrors the new text into the bar box.
			IntTextUpDown(this.lineFontSizeNumTextBox, false);
			// int.Parse throws on text that is not an integer, so this depends on the box holding
			// numeric text.
			this.GraphData.FontSize = int.Parse(this.lineFontSizeNumTextBox.Text);
			this.graphPreviewWnd.Invalidate();
		}

		/// <summary>折れ線グラフフォント上昇ボタン<summary>
		private void lineLargeImageButton_Click(object sender, System.EventArgs e)
		{
			IntTextUpDown(this.lineFontSizeNumTextBox, true);
			// Same as the decrease button, with the step going up.
			this.GraphData.FontSize = int.Parse(this.lineFontSizeNumTextBox.Text);
			this.graphPreviewWnd.Invalidate();
		}

		/// <summary>
		/// 折線グラフフォントサイズ変更
		/// </summary>
		private void lineFontSizeNumTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// The line and bar font boxes mirror each other, because both edit the single
			// GraphData.FontSize.
			barFontSizeNumTextBox.Text = lineFontSizeNumTextBox.Text;
		}

		/// <summary>
		/// 折線グラフフォント設定
		/// </summary>
		private void lineFontSizeNumTextBox_Leave(object sender, System.EventArgs e)
		{
			// The size is committed only when focus leaves the box, and the preview is repainted
			// only if the value actually differs.
			int FontSize = int.Parse(this.lineFontSizeNumTextBox.Text);
			if (this.GraphData.FontSize != FontSize)
			{
				this.GraphData.FontSize = FontSize;
				this.graphPreviewWnd.Invalidate();
			}
		}

		/// <summary>折れ線グラフ線色１選択<summary>
		private void lineColor1RadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// ラジオボタンがOnの時、Offの時も「CheckedChanged」処理が走る為、
			// OnからOffを実行しない様に取り　初期化時重複処理は使用可ないものとする。
			if((lineColor1RadioBtn.Checked == true) &&
				(this.GraphData.ColorPattern != GraphData.ColorType.Type1))
			{
				// The extra ColorPattern test skips the redraw when InitLineGraphTab checks the
				// button for a pattern that is already Type1; colors 2 to 4 have no such test and
				// always rewrite and invalidate.
				this.GraphData.ColorPattern = GraphData.ColorType.Type1;
				this.graphPreviewWnd.Invalidate();
			}
		}

		/// <summary>折れ線グラフ線色２選択<summary>
		private void lineColor2RadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if(lineColor2RadioBtn.Checked == true)
			{
				// Runs only for the check, not the uncheck, so switching from color 2 to color 3
				// writes ColorPattern once, as Type3.
				this.GraphData.ColorPattern = GraphData.ColorType.Type2;
				this.graphPreviewWnd.Invalidate();
			}
		}

		/// <summary>折れ線グラフ線色３選択<summary>
		private void lineColor3RadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if(lineColor3RadioBtn.Checked == true)
			{
				// Same pattern as color 2.
				this.GraphData.ColorPattern = GraphData.ColorType.Type3;
				this.graphPreviewWnd.Invalidate();
			}
		}

		/// <summary>折れ線グラフ線色４選択<summary>
		private void lineColor4RadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// ラジオボタンがOnの時、Offの時も「CheckedChanged」処理が走る為、
			// OnからOffを実行しない様に取り　初期化時重複処理は使用可ないものとする。
			if(lineColor4RadioBtn.Checked == true)
			{
				// Writes Type4 and repaints, even when the pattern is already Type4.
				this.GraphData.ColorPattern = GraphData.ColorType.Type4;
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 折線グラフ単位非表示ボタン
		/// </summary>
		private void lineUnitDetachRadioBtn_Click(object sender, System.EventArgs e)
		{
			//単位表示ボタンフラグOFF
			lineUnitAttachBtnChecked = false;
			// Clearing Unit to an empty string makes InitLineGraphTab select the detach button the
			// next time the page activates.
			lineUnitTextBox.Text="";
			// The preview is invalidated only if a unit was actually shown.
			if (this.GraphData.Unit != "")
			{
				this.GraphData.Unit = "";
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 折線グラフ単位表示ボタン
		/// </summary>
		private void lineUnitAttachRadioBtn_Click(object sender, System.EventArgs e)
		{
			// OFF状態からON状態になった時のみ処理
			if (lineUnitAttachBtnChecked == false)
			{
				// The flag makes only the first click on an attach button that is not yet on move
				// focus to the text box; later clicks do nothing until detach or Leave resets it.
				lineUnitAttachBtnChecked = true;
				lineUnitTextBox.Focus();
			}
		}
	
		
		/// <summary>
		/// 折線グラフ単位編集エリア
		/// </summary>
		private void lineUnitTextBox_Leave(object sender, System.EventArgs e)
		{
			// The text is committed on Leave only when it differs from the stored Unit.
			if (this.GraphData.Unit != lineUnitTextBox.Text)
			{
				// ボタン名称が「非表示」のボタン押下時はロストフォーカス対策を行わない
				if (null != this.ActiveControl
					&& this.ActiveControl.Name == lineUnitDetachRadioBtn.Name)
				{
					// When focus has moved to the detach button, the text is not stored, so its
					// click handler can clear the unit without a stored unit being shown first.
					return;
				}
				// Typing a unit and leaving the box switches attach on, even if it was not clicked
				// first.
				lineUnitAttachRadioBtn.Checked = true;
				lineUnitAttachBtnChecked = true;
				this.GraphData.Unit = lineUnitTextBox.Text;
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 折線グラフ最大目盛数値変更
		/// </summary>
		private void lineMaxNumTextBox_Leave(object sender, System.EventArgs e)
		{
			// double.Parse throws on text that is not a number; an unchanged value skips
			// everything below.
			double MaxValue = double.Parse(this.lineMaxNumTextBox.Text);
			if (this.GraphData.MaxValue != MaxValue)
			{
				//最大目盛り値が最小目盛り値以下の時は最大目盛り値の再設定
				if(MaxValue <= double.Parse(lineMinNumTextBox.Text))
				{
					// Example: with the min box at 10, typing 5 or 10 here restores the text from
					// GraphData.MaxValue and stores nothing.
					lineMaxNumTextBox.Text = string.Format(formatString, this.GraphData.MaxValue);
					return;
				}
				this.GraphData.MaxValue = MaxValue;
				// A manual limit turns off automatic min/max, so later redraws no longer overwrite
				// it through InitLineScaleSettingTextBox.
				this.GraphData.AutoMinMax = false;
				// Refresh repaints immediately, unlike Invalidate, and State.Scale is read only
				// after it.
				graphPreviewWnd.Refresh();
				//目盛りの間隔が自動設定の場合
				if(this.GraphData.AutoInterval)
				{
					lineIntervalNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.Interval);
					// With the auto interval on, the interval shown and stored is the one
					// State.Scale holds after the repaint with the new maximum.
					this.GraphData.Interval = this.GraphData.State.Scale.Interval;
				
					// AUTO ON設定
					lineAutoRadioBtn.Checked = true;
					// Clearing the flag lets a later Manual click focus the interval box again.
					lineManualIntervalBtnChecked = false;
				}
			}
		}
		
		/// <summary>
		/// 折線グラフ最小目盛数値変更
		/// </summary>
		private void lineMinNumTextBox_Leave(object sender, System.EventArgs e)
		{
			// Mirrors the max handler: unchanged values do nothing, and non-numeric text makes
			// double.Parse throw.
			double MinValue = double.Parse(this.lineMinNumTextBox.Text);
			if (this.GraphData.MinValue != MinValue)
			{
				//最小目盛り値が最大目盛り値以上の時は最小目盛り値の再設定
				if(MinValue >= double.Parse(lineMaxNumTextBox.Text))
				{
					// Example: with the max box at 50, typing 50 or 60 restores the previous
					// MinValue text.
					lineMinNumTextBox.Text = string.Format(formatString, this.GraphData.MinValue);
					return;
				}
				this.GraphData.MinValue = MinValue;
				this.GraphData.AutoMinMax = false;
				// As with the max handler, the repaint comes before the auto interval is read
				// back.
				graphPreviewWnd.Refresh();
				//目盛りの間隔が自動設定の場合
				if(this.GraphData.AutoInterval)
				{
					lineIntervalNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.Interval);
					this.GraphData.Interval = this.GraphData.State.Scale.Interval;
				
					// AUTO ON設定
					lineAutoRadioBtn.Checked = true;
					// Keeps the manual-interval flag in step with the auto button that was just
					// checked.
					lineManualIntervalBtnChecked = false;
				}
			}
		}
		
		/// <summary>
		/// 折線グラフ目盛り数値(AUTO設定)
		/// </summary>
		private void lineAutoRadioBtn_Click(object sender, System.EventArgs e)
		{
			// The flag is cleared even when auto was already on, so the next Manual click focuses
			// the interval box.
			lineManualIntervalBtnChecked = false;
			if(!this.GraphData.AutoInterval)
			{
				this.GraphData.AutoInterval = true;
				// After the repaint, the computed interval is stored in GraphData.Interval and
				// shown in the box.
				graphPreviewWnd.Refresh();
				this.GraphData.Interval = this.GraphData.State.Scale.Interval;
				lineIntervalNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.Interval);
			}
		}
		
		/// <summary>
		/// 折線グラフ目盛り数値(Manual設定)
		/// </summary>
		private void lineManualRadioBtn_Click(object sender, System.EventArgs e)
		{
			// OFF状態からON状態になった時のみ処理
			if (lineManualIntervalBtnChecked == false)
			{
				// Manual mode only moves focus here; AutoInterval stays on until the box's Leave
				// handler commits a different positive value, so leaving with the value unchanged
				// keeps auto.
				lineManualIntervalBtnChecked = true;
				lineIntervalNumTextBox.Focus();
			}
		}
		
		/// <summary>
		/// 折線グラフ目盛り数値マニュアル設定
		/// </summary>
		private void lineIntervalNumTextBox_Leave(object sender, System.EventArgs e)
		{
			// Only a changed value is processed; 0 or a negative value restores the previous
			// Interval text.
			double Interval = double.Parse(this.lineIntervalNumTextBox.Text);
			if (this.GraphData.Interval != Interval)
			{
				//間隔値が0以下の場合は再設定
				if(Interval <= 0)
				{
					lineIntervalNumTextBox.Text = string.Format(formatString, this.GraphData.Interval);
					return;
				}
				// Auto Off設定
				lineManualRadioBtn.Checked = true;
				lineManualIntervalBtnChecked = true;
				this.GraphData.Interval = Interval;
				this.GraphData.AutoInterval = false;
				// The flag is read again after this repaint; only if it has turned true during the
				// repaint is the computed interval shown and stored, and the flag cleared again.
				graphPreviewWnd.Refresh();
				//最大, 最小値を超えた値で設定された場合,自動計算する
				if (this.GraphData.AutoInterval)
				{
					this.GraphData.Interval = this.GraphData.State.Scale.Interval;
					lineIntervalNumTextBox.Text = string.Format(formatString, this.GraphData.State.Scale.Interval);
					this.GraphData.AutoInterval = false;
				}
			}
		}
		
		/// <summary>
		/// 折線グラフライン表示
		/// </summary>
		private void lineDetachRadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
		
			// CheckedChanged fires for both check and uncheck, so LineVisible is set to the
			// opposite of the detach state each time; the attach button has no handler of its own.
			this.GraphData.LineVisible = !this.lineDetachRadioBtn.Checked;
			this.graphPreviewWnd.Invalidate();
		}
		
		/// <summary>
		/// 折線グラフポイント表示
		/// </summary>
		private void markerDetachRadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same scheme for markers; markerAttachRadioBtn has no handler, so this one covers
			// both states.
			this.GraphData.MarkerVisible = !this.markerDetachRadioBtn.Checked;
			this.graphPreviewWnd.Invalidate();
		}
		
		/// <summary>棒グラフフォント下降ボタン<summary>
		private void barSmallImageButton_Click(object sender, System.EventArgs e)
		{
			// Both tabs change the one shared FontSize; the mirror handler copies the new text
			// into the line box.
			IntTextUpDown(this.barFontSizeNumTextBox, false);
			this.GraphData.FontSize = int.Parse(this.barFontSizeNumTextBox.Text);
			this.graphPreviewWnd.Invalidate();
		}

		/// <summary>棒グラフフォント上昇ボタン<summary>
		private void barLargeImageButton_Click(object sender, System.EventArgs e)
		{
			IntTextUpDown(this.barFontSizeNumTextBox, true);
			// Same as the bar decrease button, stepping up.
			this.GraphData.FontSize = int.Parse(this.barFontSizeNumTextBox.Text);
			this.graphPreviewWnd.Invalidate();
		}

		/// <summary>
		/// 棒グラフフォントサイズ変更
		/// </summary>
		private void barFontSizeNumTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// The counterpart of lineFontSizeNumTextBox_TextChanged, so both boxes always show the
			// same size.
			lineFontSizeNumTextBox.Text = barFontSizeNumTextBox.Text;
		}

		/// <summary>
		/// 棒グラフフォント設定
		/// </summary>
		private void barFontSizeNumTextBox_Leave(object sender, System.EventArgs e)
		{
			// Stores the size only if it changed, just as the line handler does.
			int FontSize = int.Parse(this.barFontSizeNumTextBox.Text);
			if (this.GraphData.FontSize != FontSize)
			{
				this.GraphData.FontSize = FontSize;
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 棒グラフ色１選択
		/// </summary>
		private void barColor1RadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// As on the line side, only color 1 skips the write when ColorPattern2 already
			// matches.
			if((barColor1RadioBtn.Checked == true) &&
				(this.GraphData.ColorPattern2 != GraphData.ColorType.Type1))
			{
				this.GraphData.ColorPattern2 = GraphData.ColorType.Type1;
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 棒グラフ色２選択
		/// </summary>
		private void barColor2RadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// ラジオボタンがOnの時、Offの時も「CheckedChanged」処理が走る為、
			// OnからOffを実行しない様に取り　初期化時重複処理は使用可ないものとする。
			if(barColor2RadioBtn.Checked == true)
			{
				// Writes the bar pattern when the button is checked; the uncheck event is ignored.
				this.GraphData.ColorPattern2 = GraphData.ColorType.Type2;
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 棒グラフ色３選択
		/// </summary>
		private void barColor3RadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// ラジオボタンがOnの時、Offの時も「CheckedChanged」処理が走る為、
			// OnからOffを実行しない様に取り　初期化時重複処理は使用可ないものとする。
			if(barColor3RadioBtn.Checked == true)
			{
				// Same scheme as color 2, using Type3.
				this.GraphData.ColorPattern2 = GraphData.ColorType.Type3;
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 棒グラフ色４選択
		/// </summary>
		private void barColor4RadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// ラジオボタンがOnの時、Offの時も「CheckedChanged」処理が走る為、
			// OnからOffを実行しない様に取り　初期化時重複処理は使用可ないものとする。
			if(barColor4RadioBtn.Checked == true)
			{
				// Same scheme as color 2, using Type4.
				this.GraphData.ColorPattern2 = GraphData.ColorType.Type4;
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 棒グラフ単位非表示ボタン
		/// </summary>
		private void barUnitDetachRadioBtn_Click(object sender, System.EventArgs e)
		{
			//単位表示ボタンフラグOFF
			barUnitAttachBtnChecked = false;
			// Clears both the text box and Unit2, and repaints only if a unit was set.
			barUnitTextBox.Text="";
			if (this.GraphData.Unit2 != "")
			{
				this.GraphData.Unit2 = "";
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 棒グラフ単位表示ボタン
		/// </summary>
		private void barUnitAttachRadioBtn_Click(object sender, System.EventArgs e)
		{
			// OFF状態からON状態になった時のみ処理
			if (barUnitAttachBtnChecked == false)
			{
				// Same single-focus rule as the line unit button, using barUnitAttachBtnChecked.
				barUnitAttachBtnChecked = true;
				barUnitTextBox.Focus();
			}
		}
	
		
		/// <summary>
		/// 棒グラフ単位編集エリア
		/// </summary>
		private void barUnitTextBox_Leave(object sender, System.EventArgs e)
		{
			// Commits Unit2 on Leave unless focus went to the bar detach button, which then clears
			// it.
			if (this.GraphData.Unit2 != barUnitTextBox.Text)
			{
				// ボタン名称が「非表示」のボタン押下時はロストフォーカス対策を行わない
				if (null != this.ActiveControl
					&& this.ActiveControl.Name == barUnitDetachRadioBtn.Name)
				{
					return;
				}
				// Leaving with new text switches attach on and sets its flag.
				barUnitAttachRadioBtn.Checked = true;
				barUnitAttachBtnChecked = true;
				this.GraphData.Unit2 = barUnitTextBox.Text;
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 棒グラフ最大目盛数値変更
		/// </summary>
		private void barMaxNumTextBox_Leave(object sender, System.EventArgs e)
		{
			// Same rules as lineMaxNumTextBox_Leave, applied to MaxValue2 and Scale2.
			double MaxValue = double.Parse(this.barMaxNumTextBox.Text);
			if (this.GraphData.MaxValue2 != MaxValue)
			{
				//最大目盛り値が最小目盛り値以下の時は最大目盛り値の再設定
				if(MaxValue <= double.Parse(barMinNumTextBox.Text))
				{
					// Example: with min at 20, a max of 15 restores the stored MaxValue2 text.
					barMaxNumTextBox.Text = string.Format(formatString, this.GraphData.MaxValue2);
					return;
				}
				this.GraphData.MaxValue2 = MaxValue;
				this.GraphData.AutoMinMax2 = false;
				// Scale2 is read only after this immediate repaint.
				graphPreviewWnd.Refresh();
				//目盛りの間隔が自動設定の場合
				if(this.GraphData.AutoInterval2)
				{
					barIntervalNumTextBox.Text = string.Format(formatString, ((CompositGraphState)(this.GraphData.State)).Scale2.Interval);
					this.GraphData.Interval2 = ((CompositGraphState)(this.GraphData.State)).Scale2.Interval;
				
					// AUTO ON設定
					barAutoRadioBtn.Checked = true;
					barManualIntervalBtnChecked = false;
				}
			}
		}
		
		/// <summary>
		/// 棒グラフ最小目盛数値変更
		/// </summary>
		private void barMinNumTextBox_Leave(object sender, System.EventArgs e)
		{
			// Same rules as lineMinNumTextBox_Leave, applied to MinValue2.
			double MinValue = double.Parse(this.barMinNumTextBox.Text);
			if (this.GraphData.MinValue2 != MinValue)
			{
				//最小目盛り値が最大目盛り値以上の時は最小目盛り値の再設定
				if(MinValue >= double.Parse(barMaxNumTextBox.Text))
				{
					barMinNumTextBox.Text = string.Format(formatString, this.GraphData.MinValue2);
					return;
				}
				this.GraphData.MinValue2 = MinValue;
				this.GraphData.AutoMinMax2 = false;
				// As with the bar max handler, the repaint comes before the auto interval is read
				// from Scale2.
				graphPreviewWnd.Refresh();
				//目盛りの間隔が自動設定の場合
				if(this.GraphData.AutoInterval2)
				{
					barIntervalNumTextBox.Text = string.Format(formatString, ((CompositGraphState)(this.GraphData.State)).Scale2.Interval);
					this.GraphData.Interval2 = ((CompositGraphState)(this.GraphData.State)).Scale2.Interval;
				
					// AUTO ON設定
					barAutoRadioBtn.Checked = true;
					barManualIntervalBtnChecked = false;
				}
			}
		}
		
		/// <summary>
		/// 棒グラフ目盛り数値(AUTO設定)
		/// </summary>
		private void barAutoRadioBtn_Click(object sender, System.EventArgs e)
		{
			// Cleared first, so a later Manual click focuses the box again.
			barManualIntervalBtnChecked = false;
			if(!this.GraphData.AutoInterval2)
			{
				this.GraphData.AutoInterval2 = true;
				graphPreviewWnd.Refresh();
				// The computed Scale2 interval is stored and shown after the repaint.
				this.GraphData.Interval2 = ((CompositGraphState)(this.GraphData.State)).Scale2.Interval;
				barIntervalNumTextBox.Text = string.Format(formatString, ((CompositGraphState)(this.GraphData.State)).Scale2.Interval);
			}
		}
		
		/// <summary>
		/// 棒グラフ目盛り数値(Manual設定)
		/// </summary>
		private void barManualRadioBtn_Click(object sender, System.EventArgs e)
		{
			// OFF状態からON状態になった時のみ処理
			if (barManualIntervalBtnChecked == false)
			{
				// Only moves focus; AutoInterval2 stays on until Leave commits a different
				// positive interval.
				barManualIntervalBtnChecked = true;
				barIntervalNumTextBox.Focus();
			}
		}
		
		/// <summary>
		/// 棒グラフ目盛り数値マニュアル設定
		/// </summary>
		private void barIntervalNumTextBox_Leave(object sender, System.EventArgs e)
		{
			// Only a changed value is processed, and a value of 0 or below is rejected by
			// restoring Interval2.
			double Interval = double.Parse(this.barIntervalNumTextBox.Text);
			if (this.GraphData.Interval2 != Interval)
			{
				//間隔値が0以下の場合は再設定
				if(Interval <= 0)
				{
					barIntervalNumTextBox.Text = string.Format(formatString, this.GraphData.Interval2);
					return;
				}
				// Auto Off設定
				barManualRadioBtn.Checked = true;
				barManualIntervalBtnChecked = true;
				this.GraphData.Interval2 = Interval;
				this.GraphData.AutoInterval2 = false;
				// AutoInterval2 is read again after this repaint, and the computed interval is
				// adopted only if the flag has turned true during it.
				graphPreviewWnd.Refresh();
				//最大, 最小値を超えた値で設定された場合,自動計算する
				if (this.GraphData.AutoInterval2)
				{
					this.GraphData.Interval2 = ((CompositGraphState)(this.GraphData.State)).Scale2.Interval;
					barIntervalNumTextBox.Text = string.Format(formatString, ((CompositGraphState)(this.GraphData.State)).Scale2.Interval);
					this.GraphData.AutoInterval2 = false;
				}
			}
		}

		/// <summary>
		/// 棒グラフ棒幅 細い
		/// </summary>
		private void thinRadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// Writes Thin on every check, even when BarWidth is already Thin.
			if(this.thinRadioBtn.Checked == true)
			{
				this.GraphData.BarWidth = GraphData.BarWidthType.Thin;
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 棒グラフ棒幅 普通
		/// </summary>
		private void normalRadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// The equality test skips the redraw when BarWidth is already Normal, for example when
			// InitBarGraphTab falls back to normal.
			if((normalRadioBtn.Checked == true)
				&& (this.GraphData.BarWidth != GraphData.BarWidthType.Normal))
			{
				this.GraphData.BarWidth = GraphData.BarWidthType.Normal;
				this.graphPreviewWnd.Invalidate();
			}
		}
		
		/// <summary>
		/// 棒グラフ棒幅 太い
		/// </summary>
		private void thickRadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.thickRadioBtn.Checked == true)
			{
				// Like thin, this has no equality test, so it writes and repaints on every check.
				this.GraphData.BarWidth = GraphData.BarWidthType.Thick;
				this.graphPreviewWnd.Invalidate();
			}
		}
		#endregion ControlEvents

		#region Events
		/// <summary>グラフ自動再描画通知<summary>
		/// グラフ自動再描画
		private void Redrawed(object sender, EventArgs e)
		{
			// 目盛左側の編集エリア初期化
			InitLineScaleSettingTextBox();
			// One notification refreshes both axes' boxes, and in auto modes the Init methods also
			// write the recomputed limits and intervals back into GraphData.
			InitBarScaleSettingTextBox();
		}
		#endregion
	
    }
}
