/*
 * Inserts and re-edits QR code drawings from the main form. The insert command opens the QR dialog
 * on fresh data and, unless it is cancelled, wraps the result in a square object centred on the
 * current page and runs an insert command. EditQRCode reopens the dialog on an existing object's
 * data and applies the result through one change command.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand;
using TelbeRo.Cube.Leaflet.Draws;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>QR コードを挿入したときの一辺の長さ (プロジェクト座標、0.1mm)</summary>
        private const float QRCodeSize = 300;

        /// <summary>
        /// QR コードのコマンドを登録します。
        /// </summary>
        private void InitializeQRCodeCommands()
        {
            this.uiCommandManager.AddCommandInfo(UICommand.InsertQRCode, null, this.OnInsertQRCode, false);
        }

        /// <summary>
        /// QR コードの編集画面を data の写しで開きます。OK なら結果のデータを、キャンセルなら null を返します。
        /// </summary>
        private QRCodeData ShowQRCodeForm(QRCodeData data)
        {
            using (var form = new QRCodeForm(data))
            {
                // The result is read before the using block disposes the form; any result other
                // than OK gives null, which both callers treat as cancel.
                return form.ShowDialog(this) == DialogResult.OK ? form.Data : null;
            }
        }

        /// <summary>
        /// QR コードの編集画面を開いて、できた QR コードを正方形でページの中央に置きます。
        /// </summary>
        private void OnInsertQRCode(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            QRCodeData data = this.ShowQRCodeForm(new QRCodeData());
            if (data == null)
            {
                return;
            }
            SizeF page = this.project.CurPage.Size;
            var obj = new QRCodeObject { Data = data };
            // Centring example: on a page 2100 wide, x is (2100 - 300) / 2 = 900; the height is
            // handled the same way.
            obj.SetLocationBounds(new RectangleF((page.Width - QRCodeSize) / 2, (page.Height - QRCodeSize) / 2, QRCodeSize, QRCodeSize));
            this.commandManager.Execute(new InsertCommand(this.project, this.editView, obj));
        }

        /// <summary>
        /// QR コードなら、その編集画面を開いて結果を 1 つのコマンドで設定し、true を返します。
        /// </summary>
        private bool EditQRCode(DrawObject obj)
        {
            var qr = obj as QRCodeObject;
            if (qr == null)
            {
                return false;
            }
            QRCodeData data = this.ShowQRCodeForm(qr.Data);
            if (data != null)
            {
                this.commandManager.Execute(new ChangeCommand(this.project, this.editView, o => ((QRCodeObject)o).Data = data));
            }
            // True even when the dialog was cancelled, because the object was a QR code; false is
            // returned only for other objects.
            return true;
        }
    }
}
