/*
 * Runs a multi-page wizard inside one form: pages are built on demand by the overridable
 * CreatePage, cached in pages by integer ID, and only the page at currentPageID is shown. Next and
 * Prev first ask the current page whether it may be left, then hide it and show the neighbouring
 * ID, optionally while a ScrollTransition object is alive. Subclasses override CreatePage,
 * IsLastPage and the ID properties to define the sequence. ShowPage must run once before CurPage
 * or any button handler is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    public partial class SequentialNaviForm : Form
    {
        protected int currentPageID = 0;
        protected Dictionary<int, SequentialNaviPage> pages = new Dictionary<int, SequentialNaviPage>();
        public SequentialNaviForm()
        {
            InitializeComponent();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.EnableTransition = true;
        }

        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException until ShowPage has added a page for
        /// currentPageID.
        /// </summary>
        protected SequentialNaviPage CurPage
        {
            get
            {
                return pages[currentPageID];
            }
        }

        internal virtual bool IsLastPage
        {
            get
            {
                return false;
            }
        }
        internal virtual bool IsFirstPage
        {
            get
            {
                if (currentPageID == 0)
                    return true;
                return false;
            }
        }
        internal virtual int NextPageID { get { return currentPageID + 1; } }
        /// <summary>
        /// Clamped at 0, so Prev on the first page re-shows page 0. For example, from page 2 it
        /// gives 1, and from page 0 it gives 0.
        /// </summary>
        internal virtual int PrevPageID { get { return Math.Max(0, currentPageID - 1); } }
        internal bool EnableTransition { get; set; }
        internal Rectangle TransitionRect { get; set; }

        // 次ページへ
        protected void OnNextButtonClicked()
        {
            // A page can block leaving by returning false; then nothing is hidden and
            // currentPageID stays the same.
            if (!CurPage.OnNextButtonClicked())
                return;
            if (EnableTransition)
            {
                // The page swap runs while the transition object exists, and the object is
                // disposed only after ShowPage returns. The rectangle takes its width from
                // ClientRectangle, not from TransitionRect.Width.
                using (ScrollTransition transition = new ScrollTransition(this, new Rectangle(TransitionRect.Left, TransitionRect.Top, this.ClientRectangle.Width, TransitionRect.Height), ScrollTransition.Direction.Right))
                {
                    CurPage.Visible = false;
                    ShowPage(NextPageID);
                }
            }
            else
            {
                CurPage.Visible = false;
                ShowPage(NextPageID);
            }
        }
        // 前ページへ
        protected void OnPrevButtonClicked()
        {
            if (!CurPage.OnPrevButtonClicked())
                return;
            if (EnableTransition)
            {
                using (ScrollTransition transition = new ScrollTransition(this, new Rectangle(TransitionRect.Left, TransitionRect.Top, TransitionRect.Width, TransitionRect.Height), ScrollTransition.Direction.Left))
                {
                    CurPage.Visible = false;
                    ShowPage(PrevPageID);
                }
            }
            else
            {
                CurPage.Visible = false;
                ShowPage(PrevPageID);
            }
        }

        // 完了
        protected void OnCompButtonClicked()
        {
            if (!CurPage.OnCompButtonClicked())
                return;
            this.Close();
        }

        // ページ表示
        protected void ShowPage(int pageID)
        {
            // On the first visit the page is created, added hidden to Controls and cached. Later
            // visits reuse the cached instance, so the page keeps its control state. If CreatePage
            // returns null, currentPageID is left unchanged.
            if (!pages.ContainsKey(pageID))
            {
                SequentialNaviPage newPage = CreatePage(pageID);
                if (newPage == null)
                    return;
                AddPage(pageID,newPage);
            }
            pages[pageID].Visible = true;
            this.currentPageID = pageID;
        }

        // ページ生成
        protected virtual SequentialNaviPage CreatePage(int pageID)
        {
            return null;
        }

        // ページAdd
        private void AddPage(int pageID, SequentialNaviPage newPage)
        {
            newPage.Visible = false;
            this.Controls.Add(newPage);
            this.pages.Add(pageID, newPage);
        }

    }
}
