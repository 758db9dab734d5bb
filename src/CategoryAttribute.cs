/*
 * Declares an attribute that carries a category string given at construction.
 */
using System;

public class CategoryAttribute:Attribute{
	public string Category;
	public CategoryAttribute(string val){Category=val;}
}
