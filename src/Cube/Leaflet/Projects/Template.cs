using System.Drawing.Printing;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Properties;

namespace TelbeRo.Cube.Leaflet.Projects
{
	/// <summary>
	/// 新しいリーフレットのテンプレート
	/// </summary>
	internal class Template
	{
		private PaperKind paperKind;
		private TemplateKind kind;

		internal Template(PaperKind paperKind, TemplateKind kind)
		{
			this.paperKind = paperKind;
			this.kind = kind;
		}

		/// <summary>
		/// テンプレートから、選んだ用紙のプロジェクトを作る。
		/// </summary>
		internal Project CreateProject()
		{
			// 白紙は、向きと折り方だけを決めたページ1枚
			switch (this.kind)
			{
				case TemplateKind.WhiteP1: return new Project(this.paperKind.GetSize(false), FoldMode.None);
				case TemplateKind.WhiteL1: return new Project(this.paperKind.GetSize(true), FoldMode.None);
				case TemplateKind.WhiteL2: return new Project(this.paperKind.GetSize(true), FoldMode.Horizontal2);
				case TemplateKind.WhiteL3: return new Project(this.paperKind.GetSize(true), FoldMode.Horizontal3);
			}

			// ほかはリソースのプロジェクトを読み込み、ページを向きはそのままで選んだ用紙の大きさにする。
			Project project = new Project();
			byte[] data = (byte[])Resources.ResourceManager.GetObject(TemplateInfoAttribute.GetAttribute(this.kind).ResourceName);
			ChunkSerializer.Unserialize(data, Project.FilePrefix, project);
			foreach (Page page in project.Pages)
				page.Size = this.paperKind.GetSize(page.IsLandscape);
			return project;
		}
	}
}
