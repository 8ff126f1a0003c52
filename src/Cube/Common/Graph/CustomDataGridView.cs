/*
 * Changes how a DataGridView handles Left and Right while a text cell is being edited. Left with
 * the caret at position 0, or Right with the caret at the end of the text, is consumed by
 * returning true before base processing sees it. All other keys, and those keys with the caret
 * elsewhere, go to the base class.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Graph
{
    /// <summary>
    /// DataGridViewの編集中に矢印キーを押すとセルを移動してしまう問題の修正
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public CustomDataGridView()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            try
            {
                // A null CurrentCell, or an editor that is not a text box, makes these lines
                // throw; the catch then ends the edit and the key goes to base processing.
                if (this.CurrentCell.IsInEditMode && e.KeyCode == Keys.Left)
                {
                    DataGridViewTextBoxEditingControl Ctl = (DataGridViewTextBoxEditingControl)EditingControl;
                    if (Ctl.SelectionStart == 0) return true;
                }
                else if (this.CurrentCell.IsInEditMode && e.KeyCode == Keys.Right)
                {
                    DataGridViewTextBoxEditingControl Ctl = (DataGridViewTextBoxEditingControl)EditingControl;
                    if (Ctl.SelectionStart == Ctl.TextLength) return true;
                }
            }
            catch (System.Exception)
            {
                this.EndEdit();
            }
            return base.ProcessDataGridViewKey(e);
        }
    }
}
