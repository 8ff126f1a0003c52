/*
 * Applies one effect kind to the selected objects. The commands from EffectNone to
 * EffectReflection share one update handler and one execute handler. Each handler works out the
 * kind from the command's name, and the change runs as one undoable ChangeCommand.
 */
using System;
using System.Linq;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand;
using TelbeRo.Cube.Leaflet.Draws.Effects;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// エフェクト (影、映り込み) のコマンドを登録します。
        /// </summary>
        private void InitializeEffectCommands()
        {
            this.uiCommandManager.AddCommandInfo(UICommand.EffectNone, UICommand.EffectReflection, this.OnUpdateEffect, this.OnEffect, false);
        }

        /// <summary>
        /// コマンドの名前からエフェクトの種類を返します。EffectShadow は Shadow です。
        /// </summary>
        private static Effect.EffectKind EffectKindOf(UICommand cmd)
        {
            // The rest of the command name must be an EffectKind member name, or Enum.Parse
            // throws.
            return (Effect.EffectKind)Enum.Parse(typeof(Effect.EffectKind), cmd.ToString().Substring("Effect".Length));
        }

        private void OnUpdateEffect(UICommand cmd, IUIUpdater updater)
        {
            // An object without an effect counts as None, so EffectNone shows checked when no
            // selected object has an effect.
            var kinds = this.SelectedDrawObjects.Select(obj => obj.Effect).Select(effect => effect != null ? effect.Kind : Effect.EffectKind.None);
            updater.Enabled = this.editView.Selection.Count > 0;
            // All returns true for an empty sequence, so the count test keeps every effect command
            // unchecked when nothing is selected.
            updater.Checked = this.editView.Selection.Count > 0 && kinds.All(kind => kind == EffectKindOf(cmd));
        }

        /// <summary>
        /// 選択したものに、エフェクトをひとつずつ作って付けます。なしを選ぶとエフェクトを外します。
        /// </summary>
        private void OnEffect(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            if (this.editView.Selection.Count > 0)
            {
                Effect.EffectKind kind = EffectKindOf(cmd);
                // The factory is called inside the lambda, once for each changed object, so each
                // object gets its own effect instance.
                this.commandManager.Execute(new ChangeCommand(this.project, this.editView, obj => obj.Effect = Effect.CreateFromKind(kind)));
            }
        }
    }
}
