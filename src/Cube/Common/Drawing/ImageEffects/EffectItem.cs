/*
 * Holds a text given at construction and a settable checked flag.
 */
namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
	class EffectItem
	{
		internal EffectItem(string text)
		{
			this.Text = text;
		}

		internal string Text { get; set; }

		internal bool Checked { get; set; }
	}
}
