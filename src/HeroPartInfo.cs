/*
 * Serializable record that links a gender, race and body part to a background texture.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[System.Serializable]
public class HeroPartInfo
{
	public Gender m_Gender;

	public CharacterRace m_Race;

	public BodyPart m_TypePart;

	public Texture2D m_Background;
}
