/*
 * Counts a displayed win sum from winsum up or down to winsum + addWinSum over one second in about
 * 20 steps, driven by Draw on Repaint events. Each step that falls due calls UpdateStep. When the
 * second has passed, updateContentDelegate receives the final sum once and _endDelegate reports
 * completion.
 */
using UnityEngine;

namespace IxtaFen
{
    public partial class WinSumAnimator
    {
        
        internal WinSumAnimator(int winsum, int addWinSum, ElementBase.ClickEventDelegate _endDelegate, ElementBase.ClickEventDelegate _updateContentDelegate)
        {
            this.denstyx = 1f;
            this.stepx = 0.02f;
            this.countx = 20;
            this.step = 1;
            this._endDelegate = _endDelegate;
            this.start_sum = winsum;
            this.end_sum = winsum + addWinSum;
            // Example: winsum 100 with addWinSum 50 gives 50/20 = 2.5, ceiling 3, while addWinSum
            // -50 gives -2.5, ceiling -2. The clamp keeps at least one unit per step in the
            // direction of the sign and never more than the whole difference.
            this.step_sum = (int)Mathf.Ceil((this.end_sum - this.start_sum) / (float)this.countx);
            if (this.step_sum < 0)
            {
                this.step_sum = Mathf.Clamp(this.step_sum, this.end_sum - this.start_sum, -1);
            }
            else
            {
                this.step_sum = Mathf.Clamp(this.step_sum, 1, this.end_sum - this.start_sum);
            }
            // One second over 20 steps gives 0.05 s between steps.
            this.stepx = this.denstyx / this.countx;
            if (World.UseDebugLog)
            {
                Debug.LogError("start_sum = " + winsum + " end_sum=" + this.end_sum + " step_sum=" + this.step_sum);
            }
            this.updateContentDelegate = _updateContentDelegate;
            this.isRunning = true;
        }

        
        internal void Draw()
        {
            if (this.isRunning)
            {
                if (Event.current.type == EventType.Repaint)
                {
                    if (this.start_time == 0f)
                    {
                        this.start_time = Time.time;
                    }
                    // Passing the final value here makes the display end on end_sum even when
                    // frames skipped steps.
                    if (Time.time - this.start_time > this.denstyx)
                    {
                        if (this.updateContentDelegate != null)
                        {
                            this.updateContentDelegate(this.end_sum, null);
                            this.updateContentDelegate = null;
                        }
                        this._endDelegate(null, null);
                        this.isRunning = false;
                    }
                    // At most one step runs per Repaint, so step n is due at 0.05 s × n but comes
                    // later when frames are slow.
                    if (Time.time - this.start_time >= this.stepx * this.step)
                    {
                        this.UpdateStep();
                        this.step++;
                    }
                }
            }
        }

        private float denstyx;

        private float stepx;

        private int countx;

        private int start_sum;

        private int end_sum;

        private float start_time;

        private ElementBase.ClickEventDelegate _endDelegate;

        private ElementBase.ClickEventDelegate updateContentDelegate;

        private int step_sum;

        private int step;

        internal bool isRunning;
    }
}
