/*
 * Declares an attribute that carries a description string given at construction.
 */
using System;
public class DescriptionTextAttribute:Attribute{
	public string Description;
	public DescriptionTextAttribute(string val){Description=val;}
}
