/*
 * Declares an attribute that carries a default string value given at construction.
 */
using System;
public class DefaultStringAttribute:Attribute{
	public string DefaultValue;
	public DefaultStringAttribute(string val){DefaultValue=val;}
}
