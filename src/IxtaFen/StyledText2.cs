/*
 * Pairs a string with an optional GUIStyle. The parameterless constructor gives empty text and no
 * style. The other constructors store the given text as is, so passing null leaves Text null.
 * Style stays null unless it is passed in or set later.
 */
using System;using UnityEngine;
namespace IxtaFen{
    
    public class StyledText2{
        private String fText;
        private GUIStyle fStyle;
        
        public StyledText2(){
            fText=string.Empty;
        }
        
        public StyledText2(string text){
            fText=string.Empty;
            fText=text;
        }

        public StyledText2(string text, GUIStyle style){
            fText = string.Empty;
            fText=text;
            fStyle=style;
        }

        public String Text
        {
            get { return fText; }
            set { fText = value; }
        }
        
        public GUIStyle Style {
            get { return fStyle; }
            set { fStyle = value; }
        }
        
    }
}
