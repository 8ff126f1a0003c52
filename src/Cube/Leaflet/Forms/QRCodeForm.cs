/*
 * Edits QR code settings in a modal dialog. The constructor stores a clone of the passed data.
 * Load copies its fields into the text boxes and checks the radio button whose Tag matches its
 * kind. Checking a radio button enables only that kind's inputs and focuses them. OK writes the
 * inputs back, warns and keeps the dialog open on empty or unencodable text, and otherwise closes
 * with DialogResult.OK so the caller can read Data.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TelbeRo;
using TelbeRo.Common.Forms;
using TelbeRo.Cube.Leaflet.Draws;

namespace TelbeRo.Cube.Leaflet.Forms
{
    internal partial class QRCodeForm : Form
    {
        QRCodeData data;

        public QRCodeForm(QRCodeData data)
        {
            this.data = data.Clone();
            InitializeComponent();
        }

        internal QRCodeData Data
        {
            get { return data; }
            set { data = value; }
        }

        private void QRCodeForm_Load(object sender, System.EventArgs e)
        {
            // OK reads the checked button's Tag back and casts it to QRKind, and
            // radioButton_CheckedChanged uses it to pick the box to focus.
            urlRadioButton.Tag = QRCodeData.QRKind.Url;
            mailAddressRadioButton.Tag = QRCodeData.QRKind.MailAddress;
            otherRadioButton.Tag = QRCodeData.QRKind.Other;

            urlTextBox.Text = data.Url;
            mailAddress1TextBox.Text = data.MailAddress1;
            mailAddress2TextBox.Text = data.MailAddress2;
            otherTextBox.Text = data.Other;

            this.SetAllTextBoxesSelectAllOnGotFocus();
            // When this changes a button's checked state, CheckedChanged fires, which sets the
            // enabled boxes and focus.
            this.CheckRadioButtonByTag(data.Kind);
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            data.Kind = (QRCodeData.QRKind)this.GetCheckedRadioButtonTag();
            data.Url = urlTextBox.Text;
            data.MailAddress1 = mailAddress1TextBox.Text;
            data.MailAddress2 = mailAddress2TextBox.Text;
            data.Other = otherTextBox.Text;

            // A new QRCodeData of the same kind gives the Text built from default fields, so an
            // equal Text means the inputs changed nothing; mail also needs both parts around the
            // at label.
            var emptyData = new QRCodeData();
            emptyData.Kind = data.Kind;

            if (data.Text == emptyData.Text
             || string.IsNullOrEmpty(data.Text)
             || (data.Kind == QRCodeData.QRKind.MailAddress
              && (string.IsNullOrEmpty(data.MailAddress1) || string.IsNullOrEmpty(data.MailAddress2))))
            {
                switch (data.Kind)
                {
                    case QRCodeData.QRKind.Url:
                        MsgBox.Warning("ホームページアドレスを入力してください。");
                        break;
                    case QRCodeData.QRKind.MailAddress:
                        MsgBox.Warning("メールアドレスを入力してください。");
                        break;
                    case QRCodeData.QRKind.Other:
                        MsgBox.Warning("文字列を入力してください。");
                        break;
                }
                SetActiveControl(data.Kind);
                return;
            }

            // Characters with no Shift_JIS mapping are replaced during encoding, so the decoded
            // string no longer equals the input.
            if (!CheckEncode(data.Text))
            {
                MsgBox.Warning("2次元コードに使用できない文字が含まれています。".Kana("2次元コードに使用できない文字が入っています。"));
                SetActiveControl(data.Kind);
                return;
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private bool CheckEncode(string str)
        {
            var enc = Encoding.GetEncoding("Shift_JIS");
            return enc.GetString(enc.GetBytes(str)) == str;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            // CheckedChanged also fires on the button that loses its check, so only the newly
            // checked one acts.
            if (rb.Checked)
            {
                UpdateCtrlEnable();
                SetActiveControl((QRCodeData.QRKind)rb.Tag);
            }
        }

        private void SetActiveControl(QRCodeData.QRKind kind)
        {
            switch (kind)
            {
                case QRCodeData.QRKind.Url:
                    this.ActiveControl = urlTextBox;
                    break;

                case QRCodeData.QRKind.MailAddress:
                    this.ActiveControl = mailAddress1TextBox;
                    break;

                case QRCodeData.QRKind.Other:
                    this.ActiveControl = otherTextBox;
                    break;
            }
        }

        private void UpdateCtrlEnable()
        {
            urlTextBox.Enabled = urlRadioButton.Checked;
            mailAddress1TextBox.Enabled = atLabel.Enabled = mailAddress2TextBox.Enabled = mailAddressRadioButton.Checked;
            otherTextBox.Enabled = otherRadioButton.Checked;
        }
    }
}
