// Names the GUI code uses for types it has under another name, the GUI enums and the callback delegates.
global using StyleFactory = StyleSkinManager;
global using GuiException = ErrorReportException;
global using TextAlignment = Alignment;
global using TableOrientation = GroupLayout;

using System;
using UnityEngine;

/// <summary>Alignment of a value or a picture in its box.</summary>
public enum Alignment
{
	left,
	center,
	right,
	top,
	middle,
	bottom
}

/// <summary>Where the titles of a skill table stand.</summary>
public enum GroupLayout
{
	TableTop,
	TableBottom,
	TableLeft,
	TableRight,
	Line
}

/// <summary>How a list of values lines up.</summary>
public enum ListLayout
{
	left,
	extention
}

/// <summary>Alignment of the tutorial hand.</summary>
public enum ElementAlignment
{
}

/// <summary>Window open/close effects (ScreenEffectCurves).</summary>
public enum Effect
{
	ScaleXIn,
	ScaleXOut,
	ScaleYIn,
	ScaleYOut,
	SlideInFromTop,
	SlideOutToTop,
	SlideInFromBottom,
	SlideOutToBottom,
	SlideInFromLeft,
	SlideOutToLeft,
	SlideInFromRight,
	SlideOutToRight,
	ShearXIn,
	ShearXOut,
	ShearYIn,
	ShearYOut,
	ShearXNegativeIn,
	ShearXNegativeOut,
	ShearYNegativeIn,
	ShearYNegativeOut,
	RotateIn360,
	RotateInNegative360,
	RotateIn180,
	RotateInNegative180,
	RotateOut360,
	RotateOutNegative360,
	RotateOut180,
	RotateOutNegative180
}

/// <summary>A resource arrived: the object and the request that asked for it.</summary>
public delegate void LoadCallback(UnityEngine.Object assign, ResourceCallback request);

/// <summary>A dialog button was pressed; true closes the dialog.</summary>
public delegate bool DialogCallback(object sender, DialogButton button);

public delegate void StateCallback(object sender, EventArgs e);

public delegate void CameraPosDelegate(object sender, EventArgs e);

public delegate void PositionChangedHandler(Vector3 position, int index, int level);

public delegate void MusicVolumeChanged(float volume);

public delegate void FxEnabledChanged(bool enabled);

/// <summary>The device Back key; false when the listener took it.</summary>
public delegate bool BackHandler();

/// <summary>A field of the user table arrived from the server.</summary>
public delegate void FieldHandler(object value, bool fromVars);

public delegate void TimeTextHandler(string text);

/// <summary>The hero can (true) or cannot (false) be changed now.</summary>
public delegate void HeroChangeListener(bool enabled);

public delegate void HeroNameListener(string name);

public delegate void BuildingChangedHandler(string building, int level);

public delegate void GenderChangedHandler(Gender gender);

public delegate void HeroChangedHandler(CharacterRace race);
