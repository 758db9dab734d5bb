/*
 * Holds either a GUIContent or an HTMLContent; the HTML constructor leaves content as an empty
 * GUIContent.
 */
using System;using UnityEngine;
namespace IxtaFen{
    public class ElementContent{
        public GUIContent content;
        public HTMLContent HtmlContent;
        public ElementContent(GUIContent con){
            content = new GUIContent();
            content = con;
        }
        public ElementContent(HTMLContent con) {
            content = new GUIContent();
            HtmlContent = con;
        }
    }
}
