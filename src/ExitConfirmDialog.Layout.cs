/*
 * Places the exit dialog's parts relative to World.BaseWindowRect, stacked downward: caption at
 * 25, question from 35 to 55, text field at 57, all 60 wide from 20. The dialog is modal only when
 * not opened from the menu.
 */
using UnityEngine;

// The half of ExitConfirmDialog that places its parts: the caption, the question, the text field under it.
partial class ExitConfirmDialog
{
    internal bool isWaiting;

    private void CreateLayout()
    {
        this.m_label.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.m_label.ParentRect = World.BaseWindowRect;
        this.m_label.Rect = new Rect(20f, 25f, 60f, 10f);
        this.m_label.Text = Locale.GetText(ClientTextId.BTN_EXIT);
        this.m_content.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.m_content.ParentRect = World.BaseWindowRect;
        this.m_content.Rect = new Rect(20f, 35f, 60f, 20f);
        this.m_content.HtmlText = "<v><f><t text=" + Locale.GetText(ClientTextId.LBL_EXIT_DBL_BACK) + ";><f></v>";
        this.m_textField.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.m_textField.ParentRect = World.BaseWindowRect;
        this.m_textField.Rect = new Rect(20f, 57f, 60f, 8f);
        this.isModal = !this.fromMenu;
        this.isVisible = true;
    }
}
