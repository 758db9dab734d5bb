/*
 * Exit confirmation dialog: the constructor builds its HTML content, label and text field with the
 * WindowFrameSilver style and lays them out. The static OnClose quits the application when Ok is
 * pressed.
 */
using System;
using UnityEngine;using IxtaFen;
partial class ExitConfirmDialog
{
    internal bool isVisible;
    private IxtaFen.HTMLContent m_content;
    private IxtaFen.Label m_label;
    private IxtaFen.TextField m_textField;
    private System.EventHandler m_onClose;
    internal bool fromMenu;
    internal bool isModal;
    internal LoginState dialogData;
    private ExitConfirmDialog m_self;
    internal ExitConfirmDialog(System.EventHandler OnClose, bool from_menu)
    {
        this.m_content = new IxtaFen.HTMLContent();
        this.m_label = new IxtaFen.Label();
        this.m_textField = new IxtaFen.TextField();
        // The dialog stores a reference to itself and keeps the close handler it was given.
        this.m_self = this;
        this.fromMenu = from_menu;
        this.m_onClose = OnClose;
        this.m_textField.Style = StyleSkinManager.GetStyle("WindowFrameSilver");
        this.m_label.Style = StyleSkinManager.GetStyle("WindowFrameSilver");
        this.CreateLayout();
    }
    /// <summary>
    /// Returns true for every button. Only Ok quits, and GUIUtility.ExitGUI then aborts the current
    /// GUI event.
    /// </summary>
    private static bool OnClose(object sender, DialogButton b)
    {
        if (b == DialogButton.Ok)
        {
            Application.Quit();
            GUIUtility.ExitGUI();
        }
        return true;
    }
}
