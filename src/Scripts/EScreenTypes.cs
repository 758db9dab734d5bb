/*
 * Screen resolution choices; the last two members are marked HideInInspector.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public enum EScreenTypes
{
    screen400x240,
    screen800x480,
    screen960x540,
    screendefault,
    [HideInInspector]
    screenstart,
    [HideInInspector]
    count
};
