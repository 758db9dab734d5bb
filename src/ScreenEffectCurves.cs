/*
 * Builds seven animation curves for a window's scale, position, shear and rotation from a list of
 * effects. Each curve starts neutral, with scale at 1 and everything else at 0. Each recognised
 * effect then replaces one curve with a linear ramp from time 0 to 0.3. Effects that touch the
 * same curve overwrite one another, so the last one in the list wins.
 */
using System.Collections.Generic;
using UnityEngine;

    public class ScreenEffectCurves
    {
        public AnimationCurve _scaleX;
        public AnimationCurve _scaleY;

        public AnimationCurve _posX;
        public AnimationCurve _posY;

        public AnimationCurve _shearX;
        public AnimationCurve _shearY;

        public AnimationCurve _rotation;

        public ScreenEffectCurves(List<Effect> effects)
        {
            _scaleX = AnimationCurve.Linear(0, 1.0f, 1.0f, 1.0f);
            _scaleY = AnimationCurve.Linear(0, 1.0f, 1.0f, 1.0f);

            // Both key times are 0 here, so these curves stay at 0 instead of ramping.
            _posX = AnimationCurve.Linear(0, 0.0f, 0.0f, 0.0f);
            _posY = AnimationCurve.Linear(0, 0.0f, 0.0f, 0.0f);

            _shearX = AnimationCurve.Linear(0, 0.0f, 0.0f, 0.0f);
            _shearY = AnimationCurve.Linear(0, 0.0f, 0.0f, 0.0f);

            _rotation = AnimationCurve.Linear(0, 0.0f, 0.0f, 0.0f);

            // A null list throws here, while an empty list leaves all seven neutral curves in
            // place. Effect values with no case below change nothing.
            foreach (Effect i in effects)
            {
                switch (i)
                {
                    case Effect.ScaleYIn:
                        // Scale ramps from 0.01 up to 1 over 0.3, so at time 0.15 it is 0.01 +
                        // 0.99 × 0.5 = 0.505. The Out cases run the same ramp in reverse.
                        _scaleY = AnimationCurve.Linear(0, 0.01f, 0.3f, 1.0f);
                        break;
                    case Effect.ScaleXIn:
                        _scaleX = AnimationCurve.Linear(0, 0.01f, 0.3f, 1.0f);
                        break;
                    case Effect.ScaleYOut:
                        _scaleY = AnimationCurve.Linear(0, 1.0f, 0.3f, 0.01f);
                        break;
                    case Effect.ScaleXOut:
                        _scaleX = AnimationCurve.Linear(0, 1.0f, 0.3f, 0.01f);
                        break;
                    case Effect.SlideInFromTop:
                        // Slide offsets use the window height as read at construction. With a
                        // height of 600, posY moves from -600 at time 0 to -300 at 0.15 and 0 at
                        // 0.3. The top cases use negative y and the bottom cases positive y.
                        _posY = AnimationCurve.Linear(0, -World.BaseWindowRect.height, 0.3f, 0);
                        break;
                    case Effect.SlideOutToTop:
                        _posY = AnimationCurve.Linear(0, 0, 0.3f, -World.BaseWindowRect.height);
                        break;
                    case Effect.SlideInFromBottom:
                        _posY = AnimationCurve.Linear(0, World.BaseWindowRect.height, 0.3f, 0);
                        break;
                    case Effect.SlideOutToBottom:
                        _posY = AnimationCurve.Linear(0, 0, 0.3f, World.BaseWindowRect.height);
                        break;
                    case Effect.SlideInFromLeft:
                        // Horizontal slides mirror the vertical ones using the window width:
                        // negative x for left, positive x for right.
                        _posX = AnimationCurve.Linear(0, -World.BaseWindowRect.width, 0.3f, 0);
                        break;
                    case Effect.SlideOutToLeft:
                        _posX = AnimationCurve.Linear(0, 0, 0.3f, -World.BaseWindowRect.width);
                        break;
                    case Effect.SlideInFromRight:
                        _posX = AnimationCurve.Linear(0, World.BaseWindowRect.width, 0.3f, 0);
                        break;
                    case Effect.SlideOutToRight:
                        _posX = AnimationCurve.Linear(0, 0, 0.3f, World.BaseWindowRect.width);
                        break;
                    case Effect.ShearXIn:
                        // Shear ramps between 2 and 0, and the Negative cases use -2 instead, so
                        // ShearXNegativeIn gives -1 at time 0.15.
                        _shearX = AnimationCurve.Linear(0, 2.0f, 0.3f, 0);
                        break;
                    case Effect.ShearXOut:
                        _shearX = AnimationCurve.Linear(0, 0, 0.3f, 2.0f);
                        break;
                    case Effect.ShearYIn:
                        _shearY = AnimationCurve.Linear(0, 2.0f, 0.3f, 0);
                        break;
                    case Effect.ShearYOut:
                        _shearY = AnimationCurve.Linear(0, 0, 0.3f, 2.0f);
                        break;
                    case Effect.ShearXNegativeIn:
                        _shearX = AnimationCurve.Linear(0, -2.0f, 0.3f, 0);
                        break;
                    case Effect.ShearXNegativeOut:
                        _shearX = AnimationCurve.Linear(0, 0, 0.3f, -2.0f);
                        break;
                    case Effect.ShearYNegativeIn:
                        _shearY = AnimationCurve.Linear(0, -2.0f, 0.3f, 0);
                        break;
                    case Effect.ShearYNegativeOut:
                        _shearY = AnimationCurve.Linear(0, 0, 0.3f, -2.0f);
                        break;
                    case Effect.RotateIn360:
                        // Rotation In cases start at ±360 or ±180 and settle at 0; for example,
                        // RotateIn180 is 90 at time 0.15.
                        _rotation = AnimationCurve.Linear(0, 360, 0.3f, 0);
                        break;
                    case Effect.RotateInNegative360:
                        _rotation = AnimationCurve.Linear(0, -360, 0.3f, 0);
                        break;
                    case Effect.RotateIn180:
                        _rotation = AnimationCurve.Linear(0, 180, 0.3f, 0);
                        break;
                    case Effect.RotateInNegative180:
                        _rotation = AnimationCurve.Linear(0, -180, 0.3f, 0);
                        break;
                    case Effect.RotateOut360:
                        // Out cases start at 0 and end at the full value, so RotateOut360 finishes
                        // at 360 rather than back at 0.
                        _rotation = AnimationCurve.Linear(0, 0, 0.3f, 360);
                        break;
                    case Effect.RotateOutNegative360:
                        _rotation = AnimationCurve.Linear(0, 0, 0.3f, -360);
                        break;
                    case Effect.RotateOut180:
                        _rotation = AnimationCurve.Linear(0, 0, 0.3f, 180);
                        break;
                    case Effect.RotateOutNegative180:
                        // Because only the last matching effect per curve survives, listing
                        // RotateIn360 and RotateOut180 together keeps only whichever comes later.
                        _rotation = AnimationCurve.Linear(0, 0, 0.3f, -180);
                        break;
                }
            }

        }
    }
