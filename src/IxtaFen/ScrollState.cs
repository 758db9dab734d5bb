/*
 * Holds the mutable state of one scroll view: the current, starting and target positions, the last
 * movement deltas, a step size and flags for animation and mouse press.
 */
using UnityEngine;
namespace IxtaFen{
    public class ScrollState{
        public Vector2 _scrollPosition;
        public Vector2 _beginScroll;
        public Rect _scrollView;
        public Vector2 _lastDelta;
        public Vector2 deltaScroll;
        public bool _animated;
        public Vector2 _targetScroll;
        public bool _bMouseDown;
        public Vector2 ScrollIncrement;
        /// <summary>
        /// Every vector starts at zero and the view rect starts empty. Both bools keep their
        /// default false.
        /// </summary>
        public ScrollState(){
            _scrollPosition= new Vector2();
            _beginScroll= new Vector2();
            _scrollView = new Rect();
            _lastDelta = Vector2.zero;
            deltaScroll = Vector2.zero;        
            _targetScroll=Vector2.zero;
            ScrollIncrement=Vector2.zero;
        }
    }
}
