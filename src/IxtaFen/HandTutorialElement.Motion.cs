namespace IxtaFen
{
    using System;
    using UnityEngine;

    // The hand's motion: along the trail segments one after another (each over its timeDelay, eased), repeated
    // RepeatCount times; the trace texture stretches from the segment's start to the hand.
    public partial class HandTutorialElement
    {
        private void CreateCurves()
        {
            // Segments without a trace ease in and out, while segments with a trace move at
            // constant speed.
            this._curve_center = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
            this._curve_left = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        }

        private void OnTextureLoadCallback(UnityEngine.Object assign, LoadRequest wd)
        {
            this._textrue = (Texture2D)assign;
            this.CalculateAspect();
        }

        private void OnShadowTextureLoadCallback(UnityEngine.Object assign, LoadRequest wd)
        {
            this._txt_shadow = (Texture2D)assign;
            this._shadow_loaded = this._txt_shadow != null;
        }

        private void CalculateAspect()
        {
            if (this._textrue != null && this._textrue.height > 0)
            {
                this._imageAspect = this._textrue.width / (float)this._textrue.height;
            }
        }

        /// <summary>On to the next segment; after the last, the trail starts again until RepeatCount is done.</summary>
        private void NextPair()
        {
            if (this._route_list == null || this._route_list.Count == 0)
            {
                this._playing = false;
                return;
            }
            this._curr_pair++;
            if (this._curr_pair >= this._route_list.Count)
            {
                // _CurrentRepeat counts passes from 1. With RepeatCount 2 and three segments, six
                // segments play; the hand stops on the last one and the count resets to 1.
                if (this._CurrentRepeat >= this._repeat_count)
                {
                    this._CurrentRepeat = 1;
                    this._curr_pair = this._route_list.Count - 1;
                    this._playing = false;
                    return;
                }
                this._CurrentRepeat++;
                this._curr_pair = 0;
            }
            TrailSegment segment = this._route_list[this._curr_pair];
            this._curr_time = 0f;
            this._prev_time = Time.time;
            this._curr_position = segment.StartPosition;
            if (segment.m_Started != null)
            {
                segment.m_Started(this, EventArgs.Empty);
            }
        }

        private void Move()
        {
            if (!this._playing || this._route_list == null || this._curr_pair < 0 || this._curr_pair >= this._route_list.Count)
            {
                return;
            }
            TrailSegment segment = this._route_list[this._curr_pair];
            // Time is summed from Time.time differences, so a segment lasts timeDelay seconds
            // whatever the frame rate. A timeDelay of zero or less finishes in one step.
            this._curr_time += Time.time - this._prev_time;
            this._prev_time = Time.time;
            float t = segment.timeDelay <= 0f ? 1f : Mathf.Clamp01(this._curr_time / segment.timeDelay);
            float k = (segment.withTrace ? this._curve_left : this._curve_center).Evaluate(t);
            this._curr_position = Vector2.Lerp(segment.StartPosition, segment.TargetPosition, k);
            if (this._reverseX)
            {
                // This mirrors x within the segment: with start.x 100 and target.x 300, the hand
                // runs from 300 at k = 0 to 100 at k = 1.
                this._curr_position.x = segment.StartPosition.x + segment.TargetPosition.x - this._curr_position.x;
            }
            if (t >= 1f)
            {
                // The hand is placed at the segment's end before NextPair moves it to the next
                // start.
                this.NextPair();
            }
        }

        /// <summary>The hand's rect at its position (the finger tip at the point) and the trace's rect behind it.</summary>
        private void CalculatePosition()
        {
            // Height falls back from ScreenRect to the texture's height, then to 64.
            float height = this.ScreenRect.height > 0f ? this.ScreenRect.height : (this._textrue != null ? this._textrue.height : 64f);
            float width = height * (this._imageAspect > 0f ? this._imageAspect : 1f);
            this._target_rect = new Rect(this._curr_position.x, this._curr_position.y, width, height);
            if (this._route_list == null || this._curr_pair < 0 || this._curr_pair >= this._route_list.Count || !this._route_list[this._curr_pair].withTrace)
            {
                this._shadow_rect = new Rect(this._curr_position.x, this._curr_position.y, 0f, 0f);
                return;
            }
            Vector2 start = this._route_list[this._curr_pair].StartPosition;
            float left = Mathf.Min(start.x, this._curr_position.x);
            float top = Mathf.Min(start.y, this._curr_position.y);
            // The trace spans from the segment start to the hand plus half the hand's size.
            // Without a trace it is an empty rect at the hand.
            this._shadow_rect = new Rect(left, top, Mathf.Abs(this._curr_position.x - start.x) + width / 2f, Mathf.Abs(this._curr_position.y - start.y) + height / 2f);
        }
    }

    public partial class ScrollSpinElement
    {
        /// <summary>The reel turns (or is still running down to its stop picture).</summary>
        public bool IsPlaying
        {
            get { return this._playing; }
        }

        /// <summary>A picture of the reel came in; once all have, the reel is laid out (Init) with pictures drawn at random.</summary>
        private void OnTextureLoadCallback(UnityEngine.Object assign, LoadRequest wd)
        {
            this._texture_dictionary[(int)wd.m_Params] = (Texture2D)assign;
            // m_Params carries the picture's index. A load that gives null keeps Init from running
            // while that entry stays null.
            if (!this._initializes && !this._texture_dictionary.ContainsValue(null) && this._texture_dictionary.Count == this._items_count)
            {
                this.Init();
            }
        }

        /// <summary>One step of the reel: it scrolls by Speed (pixels a frame) until it has stopped on its picture.</summary>
        private void _PushNewState()
        {
            // While stopped, the reel does not scroll.
            if (this._stop)
            {
                return;
            }
            this.SetDeltaScroll(this.Speed);
        }
    }
}
