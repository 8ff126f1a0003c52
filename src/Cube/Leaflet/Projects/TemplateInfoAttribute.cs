/*
 * Attaches a resource name, a navi flag and the usable paper kinds to each TemplateKind field, and
 * reads them back for a kind through reflection.
 */
using System;
using System.Drawing.Printing;

namespace TelbeRo.Cube.Leaflet.Projects
{
	/// <summary>
	/// テンプレートの情報。TemplateKind の各値に付ける。
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	internal class TemplateInfoAttribute : Attribute
	{
		/// <param name="resourceName">テンプレートのリソース名。白紙は null</param>
		/// <param name="isNavi">ナビテンプレートか</param>
		/// <param name="supportedPaperKinds">使える用紙</param>
		internal TemplateInfoAttribute(string resourceName, bool isNavi, params PaperKind[] supportedPaperKinds)
		{
			this.ResourceName = resourceName;
			this.IsNavi = isNavi;
			// When no paper kinds are given, params supplies an empty array rather than null.
			this.SupportedPaperKinds = supportedPaperKinds;
		}

		internal string ResourceName { get; private set; }
		internal bool IsNavi { get; private set; }
		internal PaperKind[] SupportedPaperKinds { get; private set; }

		/// <summary>
		/// テンプレートの種類に付いた情報を取得する。
		/// </summary>
		internal static TemplateInfoAttribute GetAttribute(TemplateKind kind)
		{
			// The field is looked up by the enum value's name, so only named members can be found;
			// a field without this attribute gives null.
			return (TemplateInfoAttribute)Attribute.GetCustomAttribute(typeof(TemplateKind).GetField(kind.ToString()), typeof(TemplateInfoAttribute));
		}
	}
}
