/*
 * A wizard page where the user picks a graph type from image radio buttons. Load tags each button
 * with its GraphObjectType. Activation checks the button matching the existing data, or the
 * picture button when there is no data. Next creates GraphData if needed and writes the checked
 * button's type into it.
 */
using System.Windows.Forms;
using TelbeRo.Common.Forms;

namespace TelbeRo.Cube.Common.Graph.Pages {
	public partial class SelectGraphPage : GraphNaviPage {

		#region Constructor

		public SelectGraphPage() {
			InitializeComponent();
		}

		#endregion

		#region eventHandler

		private void SelectGraphPage_Load(object sender, System.EventArgs e) {

			// 各ラジオボタンのタグに、対応するグラフ種別を割り当てる
			pictureRadioBtn.Tag = GraphData.GraphObjectType.Picture;
			barRadioBtn.Tag = GraphData.GraphObjectType.Bar;
			bandRadioBtn.Tag = GraphData.GraphObjectType.Band;
			pieRadioBtn.Tag = GraphData.GraphObjectType.Pie;
			radarRadioBtn.Tag = GraphData.GraphObjectType.Radar;
			compositRadioBtn.Tag = GraphData.GraphObjectType.Composition;
			lineRadioBtn.Tag = GraphData.GraphObjectType.Line;
			stackRadioBtn.Tag = GraphData.GraphObjectType.Stack;
			histogramRadioBtn.Tag = GraphData.GraphObjectType.Histogram;
			tableRadioBtn.Tag = GraphData.GraphObjectType.Table;
			populationPyramidRadioBtn.Tag = GraphData.GraphObjectType.PopulationPyramid;
		}
		internal override void OnPageActivated() {
			//索引グラフのデータがすでに存在する場合は、現在の設定に合ったものにチェックをつける。(戻ってきた時用)
			if (GraphData != null) {
				foreach (var ctrl in Controls) {
					RadioImageButton radio = ctrl as RadioImageButton;
					// The unboxing cast throws on a null Tag, so this relies on Load having tagged
					// every radio button; only the first button matching GraphType is checked.
					if (radio != null && (GraphData.GraphObjectType)radio.Tag == GraphData.GraphType) {
						radio.Checked = true;
						break;
					}
				}
			} else {
				// データがない場合は、画像グラフにチェックをつける
				this.pictureRadioBtn.Checked = true;
			}
		}
		/// <summary>
		/// 次へボタンが押された際に、実行されるデリゲートメソッド
		/// </summary>
		/// <returns>TRUE: ページを遷移する, FALSE: ページを遷移しない</returns>
		internal override bool OnNextButtonClicked() {
			// 索引グラフデータの生成
			if (GraphData == null) GraphData = new GraphData();

			//選択されているグラフタイプを取得して、グラフデータをセットしていく
			foreach (var ctrl in Controls) {
				var radio = ctrl as RadioImageButton;
				if (radio != null && radio.Checked) {
					var graphType = (GraphData.GraphObjectType)radio.Tag;

					//別のグラフ種別から帯グラフに切り替えた場合は横型にする。
					if (graphType == GraphData.GraphObjectType.Band && GraphData.GraphType != graphType) {
						GraphData.HorizontalGraph = true;
					}

					// 選択されたグラフ種別を索引グラフデータにセットする
					GraphData.GraphType = graphType;
					break;
				}
			}

			// The page always advances; if no button is checked, GraphType keeps its previous
			// value.
			return true;
		}

		#endregion
	}
}
