/*
 * Wizard page that sets graph direction and 3D mode: on activation it reflects GraphData in the
 * radio buttons, shows only the option panels the graph state's attribute flags allow, and shrinks
 * the panel to fit them. Each change writes GraphData and redraws the preview.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelbeRo.Cube.Common.Graph.Pages
{
    public partial class SetBasePage : GraphNaviPage
    {
        public SetBasePage()
        {
            InitializeComponent();
        }

        #region 画面構築
        private void SetBasePage_Load(object sender, EventArgs e)
        {
            // Hands the page's GraphData to the preview, which the handlers below invalidate after
            // changing it.
            graphPreviewWnd.GraphData = GraphData;
            graphPreviewWnd.OutputSize = GraphNaviForm.OutputSize;
        }

        internal override void OnPageActivated()
        {
            if (this.GraphData.HorizontalGraph == true)
            {
                horzRadioBtn.Checked = true;
            }
            else
            {
                vertRadioBtn.Checked = true;
            }

            if (this.GraphData.ThreeDimension == true)
            {
                doRadioBtn.Checked = true;
            }
            else
            {
                dontRadioBtn.Checked = true;
            }
            
            graphDirectionPanel.Visible = (!((GraphState.AttrFlag & Graph.States.AttributeFlag.SelectGraphDirection) == 0));
            threeDimensionPanel.Visible = (!((GraphState.AttrFlag & Graph.States.AttributeFlag.ThreeDimension) == 0));


            // A returned height of 0 leaves the panel size alone; otherwise the panel gets that
            // height plus 2.
            int sizeHeight = LineUpControlVertical(basePanel.Controls, 0);
            if (sizeHeight != 0)
            {
                basePanel.Size = new Size(basePanel.Size.Width, sizeHeight + 2);
            }
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// Only the horizontal and 3D buttons have handlers, so each writes its own Checked state,
        /// true or false, into GraphData.
        /// </summary>
        private void horzRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            this.GraphData.HorizontalGraph = horzRadioBtn.Checked;
            graphPreviewWnd.Invalidate();
        }

        private void doRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            this.GraphData.ThreeDimension = doRadioBtn.Checked;
            graphPreviewWnd.Invalidate();
        }
        #endregion
    }
}
