using UnityEngine;

namespace IxtaFen
{
    // The arrow points at the target rect from the side its kind names and moves back and forth towards it.
    public partial class ArrowTutorialElement
    {
        /// <summary>
        /// SetArrowAnimationType runs straight away, so while _tex is still loading the arrow is
        /// sized 48x48.
        /// </summary>
        private void ConstructorCommnon()
        {
            LayoutMode = ElementLayoutMode.Absolute;
            HandleClick = false;
            if (_tex == null)
            {
                ResourceCallback request = new ResourceCallback(new LoadCallback(OnArrowLoaded), null);
                _tex = (Texture2D)ResourceCache.Load("tutor_arrow", request);
            }
            SetArrowAnimationType();
        }

        private void OnArrowLoaded(UnityEngine.Object assign, ResourceCallback wd)
        {
            Texture = (Texture2D)assign;
        }

        /// <summary>Where the arrow stands (beside the target, on the side its kind names) and the point it moves to.</summary>
        private void SetArrowAnimationType()
        {
            float w = _tex != null && _tex.width > 0 ? _tex.width : 48f;
            float h = _tex != null && _tex.height > 0 ? _tex.height : 48f;
            // Example: a 64x32 arrow above a target at (100, 200, 80, 40) has gap 32, starts at
            // (108, 136) and moves to (108, 168), touching the target's top.
            float gap = Mathf.Max(w, h) * 0.5f;
            Rect t = _targetRect;
            switch (arrowType)
            {
            case TutorialArrowKind.top:
                position = new Vector2(t.center.x - w / 2f, t.y - h - gap);
                nextPosition = new Vector2(position.x, t.y - h);
                break;
            case TutorialArrowKind.bottom:
                position = new Vector2(t.center.x - w / 2f, t.yMax + gap);
                nextPosition = new Vector2(position.x, t.yMax);
                break;
            case TutorialArrowKind.left:
                position = new Vector2(t.x - w - gap, t.center.y - h / 2f);
                nextPosition = new Vector2(t.x - w, position.y);
                break;
            // Right and any other kind place the arrow to the right of the target.
            default:
                position = new Vector2(t.xMax + gap, t.center.y - h / 2f);
                nextPosition = new Vector2(t.xMax, position.y);
                break;
            }
            Rect = new Rect(position.x, position.y, w, h);
            // With Absolute layout the screen rect is the same as Rect.
            ScreenRect = Rect;
        }
    }
}
