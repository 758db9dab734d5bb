/*
 * Declares two plain data holders. ElementClickInfo bundles an index, a click delegate, a flag, an
 * optional style and an element. MarkupTag is a node in a tree of layout tags: its children are in
 * _tegs, its parent is in _parentTeg, and it carries its style, content, layout options, rects and
 * scroll state. Both MarkupTag constructors give the same empty defaults.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace IxtaFen{
    public class ElementClickInfo{
        public int Index;
        public ElementBase.ClickEventDelegate ClickEvent;
        public GUIStyle Style;
        public bool Value;
        public ElementBase element;
        public ElementClickInfo(){}
        /// <summary>
        /// Style is set to null here, while the four-argument form sets it from its argument. The
        /// element field is left unset by both.
        /// </summary>
        public ElementClickInfo(int _ind, ElementBase.ClickEventDelegate _event, bool _value) {
            Index = _ind;
            ClickEvent = _event;
            Value = _value;
            Style = null;
        }
        public ElementClickInfo(int _ind, ElementBase.ClickEventDelegate _event, bool _value,GUIStyle _style) {
            Index = _ind;
            ClickEvent = _event;
            Value = _value;
            Style=_style;
        }
    }
    public class MarkupTag{
        public LayoutElement _tegType;
		public string name;
		public Dictionary<string , GUILayoutOption> _params;
		public GUILayoutOption[] _paramsT;
        public GUIStyle _style;
		public GUIContent _content;
        public List<MarkupTag> _tegs;
        public List<MarkupTag> _adaptedtegs;
        public string _text;
        public float space;
        public int id;
        public MarkupTag _beginLink;
        public Rect _parentRect;
        public Rect _rect;
        public MarkupTag _parentTeg;
        public string _returnParametr;
        public bool isTag;
        public GUIStyle Style;
        public int ElementID;
        public ScaleMode Scale;
        public ScrollState scrollInfo;
        public string widthGroup;
        public string heightGroup;
        
        /// <summary>
        /// id starts at -1 and isTag at true. _adaptedtegs, _style, _beginLink and scrollInfo are
        /// left null, so callers must set them before use.
        /// </summary>
        public MarkupTag(){
            name=string.Empty;
            _params=new Dictionary<string, GUILayoutOption>();
            _paramsT=new GUILayoutOption[0];
            _content=new GUIContent();
            _tegs=new List<MarkupTag>();
            _text=string.Empty;
            id=-1;
            _parentRect=new Rect();
            _rect=new Rect();
            _returnParametr = string.Empty;
            isTag=true;
            widthGroup=string.Empty;
            heightGroup=string.Empty;
        }
        /// <summary>
        /// The given style goes into Style, not _style, which stays null.
        /// </summary>
        public MarkupTag(GUIStyle st){
            name=string.Empty;
            _params=new Dictionary<string, GUILayoutOption>();
            _paramsT=new GUILayoutOption[0];
            _content=new GUIContent();
            _tegs=new List<MarkupTag>();
            _text=string.Empty;
            id=-1;
            _parentRect=new Rect();
            _rect=new Rect();
            _returnParametr = string.Empty;
            isTag=true;
            widthGroup=string.Empty;
            heightGroup=string.Empty;
            Style=st;
        }
	} 
}
