/*
 * Builds a new project for a chosen paper kind from a template kind. Blank kinds make a one-page
 * project from the paper size, orientation and fold mode alone. The other kinds unserialize a
 * project stored as a resource, then rescale each page and its objects to the chosen paper.
 */
using System.Drawing;
using System.Drawing.Printing;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Draws.Texts;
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
			// 中身も同じ割合で大きさを変える (用紙はどれも縦横比がほぼ同じ)。
			Project project = new Project();
			byte[] data = (byte[])Resources.ResourceManager.GetObject(TemplateInfoAttribute.GetAttribute(this.kind).ResourceName);
			ChunkSerializer.Unserialize(data, Project.FilePrefix, project);
			foreach (Page page in project.Pages)
			{
				SizeF size = this.paperKind.GetSize(page.IsLandscape);
				// The scale uses widths only, and page.Size is overwritten after the loop because
				// the ratio needs the stored size. For example, a page 2100 wide moved to A3
				// portrait (2970) gets about 1.414, so a box at (100, 200) of 300 x 400 becomes
				// about (141, 283) of 424 x 566.
				float scale = size.Width / page.Size.Width;
				foreach (DrawObject obj in page.DrawObjects)
				{
					RectangleF rc = obj.GetLocationBounds();
					obj.SetLocationBounds(new RectangleF(rc.X * scale, rc.Y * scale, rc.Width * scale, rc.Height * scale));
					TextObject text = obj as TextObject;
					// Font sizes get the same factor, so text keeps its proportion to its scaled
					// bounds.
					if (text != null)
						text.FontSize *= scale;
				}
				page.Size = size;
			}
			return project;
		}
	}
}
