/*
 * Drives a two-button panel. While it is active, both buttons are enabled, a looping sound effect
 * keeps running, and each Draw call alternates which button is lit. Deactivating stops the effect
 * and turns both lights off. Draw also fires the one-shot onFinished callback once the slot timer
 * reads zero, so Draw must be called every frame while the panel is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
    
    internal partial class DoubleSoundPanel
    {
        
        /// <summary>
        /// Both buttons start disabled and only become clickable when IsActive is set to true.
        /// </summary>
        public DoubleSoundPanel(ElementButton leftB, ElementButton rightB, ElementBase.ClickEventDelegate _onWin, ElementBase.ClickEventDelegate _onLoose)
        {
            this.curentgambligMusic = "double_sound";
            this.animation_speed = 0.1f;
            this.soundList = new List<string>
            {
                "cash",
                "whoo",
                "yeah",
                "horn"
            };
            this.leftB = leftB;
            this.rightB = rightB;
            this.leftB.IsEnabled = false;
            this.rightB.IsEnabled = false;
            this.onWin = _onWin;
            this.onLoose = _onLoose;
            this.rightB.ClickEvent = new ElementBase.ClickEventDelegate(this.OnButtonClick);
            this.leftB.ClickEvent = new ElementBase.ClickEventDelegate(this.OnButtonClick);
        }

        
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            // Turning the panel off also clears both lights. Draw stops updating IsLighting while
            // inactive, so one button would otherwise stay lit.
            set
            {
                this.isActive = value;
                this.leftB.IsEnabled = value;
                this.rightB.IsEnabled = value;
                if (value)
                {
                    this.PlayDoubleSound();
                }
                else
                {
                    this.DestroyDoubleSound();
                    this.leftB.IsLighting = false;
                    this.rightB.IsLighting = false;
                }
            }
        }

        
        /// <summary>
        /// The loop starts only when no GameObject named "FX: " plus the sound name exists. This
        /// keeps repeated activation from stacking copies, as long as the effect carries that name.
        /// DestroyDoubleSound looks up the same name.
        /// </summary>
        public void PlayDoubleSound()
        {
            GameObject gameObject = GameObject.Find("FX: " + this.curentgambligMusic);
            if (gameObject == null)
            {
                World.PlayFxCicle(this.curentgambligMusic);
            }
        }

        
        public void DestroyDoubleSound()
        {
            GameObject gameObject = GameObject.Find("FX: " + this.curentgambligMusic);
            if (gameObject != null)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }

        
        /// <summary>
        /// Disables both buttons and restores their colors, but leaves isActive and the sound as
        /// they are.
        /// </summary>
        public void Reset()
        {
            this.leftB.IsEnabled = false;
            this.rightB.IsEnabled = false;
            this.leftB.ReturnDefaultColor();
            this.rightB.ReturnDefaultColor();
        }

        
        /// <summary>
        /// A blinkStartTime of 0 marks a new phase. Example: the phase starts at Time.time 5.00
        /// with the left button lit. The first frame at or after 5.10 resets the timer and flips
        /// the lights, and the next frame starts the new phase. Each phase therefore lasts at least
        /// 0.1 s plus one frame.
        /// </summary>
        public void Draw()
        {
            if (this.isActive)
            {
                if (this.blinkStartTime == 0f)
                {
                    this.blinkStartTime = Time.time;
                }
                this.leftB.IsLighting = this.animation_state;
                this.rightB.IsLighting = !this.animation_state;
                if (Time.time - this.blinkStartTime >= this.animation_speed)
                {
                    this.blinkStartTime = 0f;
                    this.animation_state = !this.animation_state;
                }
                // onFinished runs once, because it is cleared right after the call, so it must be
                // reassigned for another round.
                if (this.onFinished != null && World.Instance.LoaderHandler.GetItem(TimerKind.slot_timer) == 0f)
                {
                    this.onFinished(null, null);
                    this.onFinished = null;
                }
            }
        }

        private ElementButton leftB;

        private ElementButton rightB;

        private ElementBase.ClickEventDelegate onWin;

        private ElementBase.ClickEventDelegate onLoose;

        internal ElementBase.ClickEventDelegate onFinished;

        public string curentgambligMusic;

        private int cur_sound_index;

        private float animation_speed;

        private bool isActive;

        private float blinkStartTime;

        private bool animation_state;

        private bool isLocked;

        private List<string> soundList;

        private ElementButton selectedButton;
    }
}
