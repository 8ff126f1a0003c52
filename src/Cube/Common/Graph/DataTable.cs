/*
 * Grid control for entering graph values that paints its own selection outline and keeps each
 * typed entry either blank or a number inside the GraphData range. The value a cell held when
 * editing began is stored in backupValue; OnCellEndEdit shows a warning and puts that value back
 * if the new entry is not a number. Painting draws a border only around the outer edge of the
 * selected block, black while the grid has focus and light gray otherwise. Focus and selection
 * changes invalidate cells so that this border is redrawn. Delete clears editable selected cells,
 * and Enter on the last row jumps to the next column.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using TelbeRo.Common.Forms;
using TelbeRo.Cube.Common.Graph.Pages;

namespace TelbeRo.Cube.Common.Graph
{
    /// <summary>
    /// GraphDataTableÇ…égópÇ∑ÇÈÉJÉXÉ^ÉÄÉRÉìÉgÉçÅ[Éã
    /// </summary>
    public class DataTable : CustomDataGridView
    {
        #region ÇïœçXÇìKópÇ≥ÇπÇƒÇ¢Ç≈ÇÕÇ¢ÇØÇ»Ç¢Éfĉ[É^

        /// <summary>
        /// Value of the cell when editing began.
        /// </summary>
        private object backupValue;

        #endregion

        #region componentsïœêî

        /// <summary>
        /// componentsïœêî
        /// </summary>
        private IContainer components;

        #endregion

        #region ÉRÉìÉXÉgÉâÉNÉ^

        /// <summary>
        /// ÉRÉìÉXÉgÉâÉNÉ^
        /// </summary>
        public DataTable()
        {
            this.InitializeComponent();
            // Double buffering draws each repaint off screen first, which keeps the frequent
            // outline redraws from flickering.
            this.DoubleBuffered = true;
        }

        #endregion

        #region OnPaint

        /// <summary>
        /// Paints the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// ÉZÉãï`âÊÉCÉxÉìÉg
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have negative indexes and are left to the default painting.
            if ((e.ColumnIndex < 0) || (e.RowIndex < 0))
                return;

            // îwåi
            if ((e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // Custom painting happens only when the background is requested; otherwise the
                // event stays unhandled and the grid paints the cell itself. The fill uses the
                // cell style's own back colour, so a selection shows only as the outline.
                using (SolidBrush cellBackground = new SolidBrush(e.CellStyle.BackColor))
                    e.Graphics.FillRectangle(cellBackground, e.CellBounds);

                // ëIë
                if (((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected) && (e.PaintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground)
                {
                    // The outline colour depends on focus, which is why OnEnter and OnLeave
                    // invalidate the whole grid.
                    using (Pen outline = new Pen(this.Focused == true ? Color.Black : Color.LightGray, 2))
                    {
                        int col = e.ColumnIndex;
                        int row = e.RowIndex;

                        // Each side is drawn only where the neighbour on that side is outside the
                        // grid or not selected, so a rectangle of selected cells gets one border
                        // around its outside and no lines between its cells. The 2-pixel pen is
                        // set 1 or 2 pixels inside the cell bounds so the line stays within this
                        // cell.
                        if (row == 0 || this[col, row - 1].Selected == false)
                            e.Graphics.DrawLine(outline, new Point(e.CellBounds.X, (e.CellBounds.Y + 1)), new Point((e.CellBounds.X + e.CellBounds.Width) - 1, (e.CellBounds.Y + 1)));
                        if (row == Rows.Count - 1 || this[col, row + 1].Selected == false)
                            e.Graphics.DrawLine(outline, new Point(e.CellBounds.X, ((e.CellBounds.Y + e.CellBounds.Height) - 2)), new Point((e.CellBounds.X + e.CellBounds.Width) - 1, ((e.CellBounds.Y + e.CellBounds.Height) - 2)));
                        if (col == 0 || this[col - 1, row].Selected == false)
                            e.Graphics.DrawLine(outline, new Point((e.CellBounds.X + 1), e.CellBounds.Y), new Point((e.CellBounds.X + 1), (e.CellBounds.Y + e.CellBounds.Height) - 1));
                        if (col == Columns.Count - 1 || this[col + 1, row].Selected == false)
                            e.Graphics.DrawLine(outline, new Point((e.CellBounds.X + e.CellBounds.Width) - 2, e.CellBounds.Y), new Point((e.CellBounds.X + e.CellBounds.Width) - 2, (e.CellBounds.Y + e.CellBounds.Height) - 1));
                    }
                }

                // Everything but the background is then painted on top, so text and borders appear
                // over the fill and outline; Handled stops the grid from painting the cell again
                // over them.
                DataGridViewPaintParts paintParts = (e.PaintParts & ~DataGridViewPaintParts.Background);
                e.Paint(e.ClipBounds, paintParts);

                e.Handled = true;
            }
        }

        /// <summary>
        /// çsÅAóÒÅAÉZÉãÇÃëIëèÛë‘ÇÃïœçXÉCÉxÉìÉg
        /// </summary>
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);

            // Each selected cell is repainted because its outline depends on which of its
            // neighbours are selected.
            foreach (var cell in this.SelectedCells)
                this.InvalidateCell((DataGridViewCell)cell);
        }

        #endregion

        #region ÉZÉãÇÃïœçX èÓïÒ

        /// <summary>
        /// ì¸óÕÇäJénÇ∑ÇÈÇOÇ…î≠ê∂ÇµÇ‹Ç∑ÅB
        /// </summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            //----------------------------------------------------------------------
            backupValue = this[e.ColumnIndex, e.RowIndex].Value;
            //----------------------------------------------------------------------
            base.OnCellBeginEdit(e);
        }

        /// <summary>
        /// Occurs when editing of the cell ends.
        /// </summary>
        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            //----------------------------------------------------------------------
            bool flag = false;

            // ï“èWèIóπéûÇÃÉZÉãÇÃÉfĉ[É^ÇéÊìæÇµÅAÉ`ÉFÉbÉN
            object value = this[e.ColumnIndex, e.RowIndex].Value;
            // A null value is left as it is with no warning.
            if (value != null)
            {
                // A non-string value counts as invalid, while an empty string is accepted as a
                // blank cell and is not parsed.
                string num = value as string;
                if (num == null)
                {
                    flag = true;
                }
                else if (num != string.Empty)
                {
                    // --------------------------------------------
                    // ÉZÉãÇÃíl = ditDataValue
                    decimal ditDataValue = new decimal(0);
                    // --------------------------------------------

                    // --------------------------------------------
                    // Convert full-width digits to half-width
                    num = GraphNaviPage.ChangeFullWidthDecimalToHalfWidthDecimal(num);
                    // --------------------------------------------

                    // --------------------------------------------
                    // êîílÇ∂Ç·Ç»Ç©Ç¡ÇΩÇÁÅA
                    if (!decimal.TryParse(num, out ditDataValue))
                    {
                        // Text that decimal.TryParse rejects under the current culture, such as
                        // letters or an exponent like 1e3, is invalid.
                        flag = true;
                    }
                    else
                    {
                        // --------------------------------------------
                        // ê›íËâ¬î\ÇÕàÕì‡Ç… Ç≈Ç∑
                        if (ditDataValue > GraphData.MaxDataValue)
                        {
                            // Out-of-range numbers are clamped, not rejected, and the result is
                            // written back as decimal text, so an entry of 007.50 is stored as
                            // 7.50.
                            ditDataValue = GraphData.MaxDataValue;
                        }
                        else if (ditDataValue < GraphData.MinDataValue)
                        {
                            ditDataValue = GraphData.MinDataValue;
                        }
                        // --------------------------------------------
                        num = ditDataValue.ToString();
                        // ÉZÉãÇ…èëÇ´çûÇ›
                        this[e.ColumnIndex, e.RowIndex].Value = num;
                    }
                    // --------------------------------------------
                }
                // On invalid input the user is warned first, and then the value from the start of
                // the edit is restored.
                if (flag)
                {
                    MsgBox.Warning(Extension.Kana("数値を入力してください。", "数をにゅうりょくしてください。"));
                    this[e.ColumnIndex, e.RowIndex].Value = this.backupValue;
                }
            }
            //----------------------------------------------------------------------
            base.OnCellEndEdit(e);
        }

        #endregion

        #region ÉLÅ[ì¸óÕ

        /// <summary>
        /// DataGridViewÇÃÉLÅ[è„èÿÉCÉxÉìÉgÅB
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Delete empties each selected cell that is not read-only, using the same empty string
            // that OnCellEndEdit accepts as blank.
            if (e.KeyCode == Keys.Delete)
            {
                foreach (DataGridViewCell cell in this.SelectedCells)
                {
                    if (!cell.ReadOnly)
                        cell.Value = string.Empty;
                }
            }
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Key down event.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        /// <summary>
        /// ì\Ç¡Çƒ
        /// </summary>
        private void Paste()
        {
            // Pastes clipboard text as a block of tab-separated values starting at the current
            // cell; nothing happens without an editable current cell or clipboard text.
            if (this.CurrentCell == null)
                return;

            if (this.CurrentCell.ReadOnly)
                return;

            int curRow = this.CurrentCell.RowIndex;
            int curCol = this.CurrentCell.ColumnIndex;

            // ÉNÉäÉbÉvÉ{Å[ÉhÇ©ÇÁì«Ç›çûÇ›
            string clipboard = Clipboard.GetText();
            if (string.IsNullOrEmpty(clipboard))
                return;

            // Normalize line breaks.
            clipboard = clipboard.Replace("\r\n", "\n");
            // CRLF pairs were merged first, so turning the remaining lone carriage returns into
            // line feeds gives exactly one split per line break.
            clipboard = clipboard.Replace("\r", "\n");

            // ñ¢äÆê¨ÇÃç≈å„ÇÃÉâÉCÉìÇÕñµÇµÇÈÅB
            clipboard = clipboard.TrimEnd('\n');

            // Trailing line feeds were trimmed, so text ending in a newline adds no empty last
            // row. Example: "1\t2\r\n3\t4\r\n" becomes the lines "1\t2" and "3\t4", which fill a 2
            // by 2 block.
            string[] lines = clipboard.Split('\n');
            // Rows and columns stop at the grid's edges, and text beyond them is dropped.
            for (int line = 0, row = curRow; line < lines.Length && row < this.Rows.Count; line++, row++)
            {
                string[] val = lines[line].Split('\t');
                for (int i = 0, col = curCol; i < val.Length && col < this.Columns.Count; i++, col++)
                {
                    // Empty or non-numeric fields leave the target cell unchanged; numeric ones
                    // are clamped into the GraphData range and written as decimal text.
                    if (val[i] != string.Empty)
                    {
                        decimal ditDataValue = new decimal(0);
                        if (decimal.TryParse(val[i], out ditDataValue))
                        {
                            // ê›íËâ¬î\ÇÕàÕì‡Ç… Ç≈Ç∑
                            if (ditDataValue > GraphData.MaxDataValue)
                            {
                                ditDataValue = GraphData.MaxDataValue;
                            }
                            else if (ditDataValue < GraphData.MinDataValue)
                            {
                                ditDataValue = GraphData.MinDataValue;
                            }
                            // ÉZÉãÇ…èëÇ´çûÇ›
                            string num = ditDataValue.ToString();
                            this[col, row].Value = num;
                        }
                    }
                }
            }
        }

        #endregion

        #region ÉtÉHĉ[ÉJÉXóöÇÍÇΩÇ∆Ç´Ç…çƒï`âÊ

        /// <summary>
        /// Redraws when the control loses focus.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            // Repaints on focus loss so the selection outline turns from black to light gray.
            this.Invalidate();
            base.OnLeave(e);
        }

        /// <summary>
        /// Redraws when the control gets focus.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            this.Invalidate();
            base.OnEnter(e);
        }

        #endregion

        #region ç≈å„ÇÃçsÇ©ÇÁÅAEnterÇ…ÇÊÇ¡ÇƒãÛîíçsÇégópÇµÇ»Ç¢

        /// <summary>
        /// ç≈å„ÇÃçsÇ©ÇÁÅAEnterÇ…ÇÊÇ¡ÇƒãÛîíçsÇégópÇµÇ»Ç¢
        /// </summary>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Enter on the last row is taken over here, in every column except the last; masking
            // with KeyCode means Enter with modifiers matches too.
            if (((keyData & Keys.KeyCode) == Keys.Return) && (this.CurrentCell != null) && (this.CurrentCell.RowIndex == this.Rows.Count - 1) && (this.CurrentCell.ColumnIndex < this.Columns.Count - 1))
            {
                // x ends as the index of the first row that is not read-only, or as Rows.Count
                // when every row is read-only.
                int x = 0;
                foreach (DataGridViewRow row in this.Rows)
                {
                    if (!row.ReadOnly)
                        break;

                    x++;
                }
                // Example: with five rows where rows 0 and 1 are read-only, Enter at column 2, row
                // 4 moves to column 3, row 2. If no row is editable the current cell stays where
                // it is.
                if (x < this.Rows.Count)
                    this.CurrentCell = this[CurrentCell.ColumnIndex + 1, x];
                // Returning true consumes the key even when no move was made, so the grid's own
                // Enter handling does not run.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// On Enter in the last row, moves to the first editable row of the next column.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // Same handling as ProcessDialogKey for Enter that arrives through the grid's own key
            // processing; e.KeyCode likewise ignores modifiers.
            if ((e.KeyCode == Keys.Return) && (this.CurrentCell != null) && (this.CurrentCell.RowIndex == this.Rows.Count - 1) && (this.CurrentCell.ColumnIndex < this.Columns.Count - 1))
            {
                int x = 0;
                foreach (DataGridViewRow row in this.Rows)
                {
                    if (!row.ReadOnly)
                        break;

                    x++;
                }
                if (x < this.Rows.Count)
                    this.CurrentCell = this[CurrentCell.ColumnIndex + 1, x];
                return true;
            }
            return base.ProcessDataGridViewKey(e);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// ÉäÉ\Å[ÉXÇÇ∑Ç◊ÇƒÉNÉäÅ[Éìâª
        /// </summary>
        /// <param name="disposing">true to release managed resources as well.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, before the grid
            // releases its own resources.
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
