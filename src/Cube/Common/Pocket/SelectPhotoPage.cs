/*
 * Wizard page where the user picks images from a folder for thumbnail printing. The constructor
 * wires events on IndexPrintTargetView and starts enumerating the folder. When enumeration ends,
 * the page checks every item and enables the all-select/all-clear button. allBtnIsSelectMode
 * records which action that button performs next, and it is kept in step with the checked count.
 * On Next, a modal WaitForm is shown until each checked item has a thumbnail, and
 * EndCreateThumbnail closes it. The page then copies the readable checked items into the parent
 * form's PrintTargets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common.Forms;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Pocket
{
    public class SelectPhotoPage : IndexPrintPage
    {
        // 定義 //
        #region UI 定義

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button allButton;
        private IndexPrintTargetView indexPrintTargetView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectPhotoPage));
            this.allButton = new System.Windows.Forms.Button();
            this.indexPrintTargetView = new TelbeRo.Cube.Common.Pocket.IndexPrintTargetView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // allButton
            // 
            resources.ApplyResources(this.allButton, "allButton");
            this.allButton.Name = "allButton";
            this.allButton.UseVisualStyleBackColor = true;
            this.allButton.Click += new System.EventHandler(this.allButton_Click);
            // 
            // indexPrintTargetView
            // 
            resources.ApplyResources(this.indexPrintTargetView, "indexPrintTargetView");
            this.indexPrintTargetView.BackColor = System.Drawing.Color.White;
            this.indexPrintTargetView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.indexPrintTargetView.ItemInterval = new System.Drawing.Size(5, 5);
            this.indexPrintTargetView.Name = "indexPrintTargetView";
            this.indexPrintTargetView.ViewPadding = new System.Drawing.Size(5, 5);
            this.indexPrintTargetView.Click += new System.EventHandler(this.indexPrintTargetView_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SelectPhotoPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.indexPrintTargetView);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.allButton);
            this.Name = "SelectPhotoPage";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        // Members //
        private string folderPath = "";
        private WaitForm waitForm;

        // Constructor //
        public SelectPhotoPage(string folderPath, FileThumbnailers thumbnailers, HashSet<string> extensionList, bool isSozai = false)
        {
            InitializeComponent();

            indexPrintTargetView.OnEndFileEnumeration += this.EndFileEnumeration;
            indexPrintTargetView.OnEndCreateThumbnail += this.EndCreateThumbnail;
            indexPrintTargetView.CheckedItemsCountChanged += OnChangeCheckedItemCount;
            indexPrintTargetView.ExtensionList = extensionList;
            indexPrintTargetView.Thumbnailers = thumbnailers;

            // If the folder does not exist, the view is configured but gets no enumeration, and
            // folderPath stays empty.
            if (!Directory.Exists(folderPath))
            {
                return;
            }

            this.folderPath = folderPath;
            indexPrintTargetView.StartEnumeration(folderPath, isSozai);
        }

        // Methods //
        private void EndFileEnumeration()
        {
            createdThumbCount = 0;
            allBtnIsSelectMode = false;
            // With the mode false, UpdateAllSelectState checks every item, so all found files
            // start selected and the button offers clear-all.
            UpdateAllSelectState(false);
            allButton.Enabled = true;
        }

        private void allButton_Click(object sender, EventArgs e)
        {
            // Toggles the mode first, then applies it. If the mode becomes false, every item is
            // checked and the button turns to clear-all.
            this.allBtnIsSelectMode = !this.allBtnIsSelectMode;
            UpdateAllSelectState(false);
        }

        private void UpdateAllSelectState(bool updateButtonOnly)
        {
            // The button text names the action the next click performs, which is always the
            // opposite of the current bulk state.
            allButton.Text = allBtnIsSelectMode ? Extension.Kana("全選択(&A)", "全部えらぶ") : Extension.Kana("全解除(&A)", "全部やめる");
            // With updateButtonOnly true, only the label changes, so the user's individual checks
            // are kept.
            if (!updateButtonOnly)
            {
                bool check = !allBtnIsSelectMode;
                foreach (var item in indexPrintTargetView.Items)
                {
                    item.Checked = check;
                }

                indexPrintTargetView.UpdateView();
            }
        }

        private void OnChangeCheckedItemCount(object sender, EventArgs e)
        {
            // When every item is checked, the button must offer clear-all (mode false); otherwise
            // it offers select-all (mode true). The label is redrawn only when the mode actually
            // changes.
            if (indexPrintTargetView.CheckedIndexes.Count == indexPrintTargetView.Items.Count)
            {
                if (allBtnIsSelectMode)
                {
                    allBtnIsSelectMode = false;
                    UpdateAllSelectState(true);
                }
            }
            else if (!allBtnIsSelectMode)
            {
                allBtnIsSelectMode = true;
                UpdateAllSelectState(true);
            }
        }

        internal override bool OnNextButtonClicked()
        {
            // With nothing checked, the page shows a warning and returning false keeps the wizard
            // on this page.
            if (indexPrintTargetView.CheckedIndexes.Count <= 0)
            {
                MsgBox.Warning(Extension.Kana("サムネイル印刷する画像を選択してください。", "サムネイルいんさつする写真や絵をえらんでください。"));// _ja-jp
                return false;
            }

            using (new WaitCursor())
            {
                // サムネイルの作成が完了しているかどうかを確認
                if (!IsEndCreateThumbnail())
                {
                    waitForm = new WaitForm();
                    waitForm.ShowDialog();
                }

                // 印刷対象を保存
                if (!SavePrintTarget())
                {
                    return false;
                }
            }

            return true;
        }

        private int createdThumbCount = 0;
        private bool allBtnIsSelectMode = false;

        private void EndCreateThumbnail(int index)
        {
            // Counts only thumbnails of checked items. The count is reset when enumeration ends.
            if (indexPrintTargetView.Items[index].Checked) createdThumbCount++;
            // The null and IsDisposed checks let thumbnail callbacks arrive while no wait dialog
            // is open.
            if (waitForm != null && !waitForm.IsDisposed && IsEndCreateThumbnail())
            {
                waitForm.Close();
                waitForm.Dispose();
                waitForm = null;
            }
        }

        /// <summary>
        /// Returns true when no items are checked, because the loop then finds nothing to wait for.
        /// </summary>
        private bool IsEndCreateThumbnail()
        {
            foreach (var ci in indexPrintTargetView.CheckedIndexes)
            {
                var item = indexPrintTargetView.Items[ci.Key];
                if (!item.CreatedThumbnail)
                {
                    return false;
                }
            }

            return true;
        }

        private bool SavePrintTarget()
        {
            // Clears earlier targets so that pressing Next again does not add the same items
            // twice.
            IndexPrintForm.PrintTargets.Clear();
            List<int> removeCheckIndexList = new List<int>();

            foreach (var ci in indexPrintTargetView.CheckedIndexes)
            {
                var item = indexPrintTargetView.Items[ci.Key];

                // Unreadable images are only collected here and are unchecked after the loop.
                // Changing Checked may alter CheckedIndexes while it is being enumerated.
                if (item.BrokenImage)
                {
                    removeCheckIndexList.Add(ci.Key);
                    continue;
                }

                // The thumbnail is cloned so PrintTargets holds its own image, separate from the
                // one the view keeps.
                IndexPrintForm.PrintTargets.Add(item.DisplayName, 
                    (Image)item.Thumbnail.Clone(),
                    item.FilePath);
            }

            if (removeCheckIndexList.Count > 0)
            {
                foreach (var ri in removeCheckIndexList)
                {
                    indexPrintTargetView.Items[ri].Checked = false;
                }

                // Some items were just unchecked, so not all are selected and the button must
                // offer select-all.
                allBtnIsSelectMode = true;
                UpdateAllSelectState(true);

                MsgBox.Warning(Extension.Kana("認識できない画像ファイルがあったので、該当するファイルのチェックを外しました。", "読みこめない写真や絵のファイルがあったため、そのファイルのチェックを外しました。"));// _ja-jp

                // If every checked image was unreadable, there is nothing to print and the page
                // stays.
                if (IndexPrintForm.PrintTargets.ThumbnailList.Count <= 0)
                {
                    MsgBox.Warning(Extension.Kana("サムネイル印刷する画像を選択してください。", "サムネイルいんさつする写真や絵をえらんでください。"));// _ja-jp
                    return false;
                }
            }

            return true;
        }

        private void indexPrintTargetView_Click(object sender, EventArgs e)
        {
            // フォーカスが当たらなくなる状態をなるべく避ける
            indexPrintTargetView.Focus();
        }
    }
}
