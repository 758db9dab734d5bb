/*
 * Converts an RGB color to HSV packed in a Color: hue in r, saturation in g, value (the largest
 * channel) in b, and alpha copied.
 */
using UnityEngine;

public class ColorConverter{
	public ColorConverter(){}
	public static Color rgb_to_hsv_no_clip(Color RGB){
		Color diff=new Color();
		Color Value=new Color();
		Value.a=RGB.a;
		float min;
		float max;
		if(RGB.r>RGB.g){
			max=RGB.r;
			min=RGB.g;
		} else{
			max=RGB.g;
			min=RGB.r;
		}
		if(RGB.b>max){
			max=RGB.b;
		}
		if(RGB.b<min){
			min=RGB.b;
		}
		Value.r=0;
		Value.g=0;
		Value.b=max;
		float delta=max-min;
		// Gray input, including black, has delta zero, so hue and saturation stay 0 and nothing is
		// divided by zero.
		if(delta!=0){
			Value.g=delta/Value.b;
			diff.r=(Value.b-RGB.r+3*delta)/(6*delta);
			diff.g=(Value.b-RGB.g+3*delta)/(6*delta);
			diff.b=(Value.b-RGB.b+3*delta)/(6*delta);
			// Hue comes from the channel equal to max, checked red first; for red it reduces to
			// (g-b)/(6*delta), so RGB (1,0,0.5) gives -1/12, which is not wrapped.
			if(RGB.r==Value.b){
				Value.r=diff.b-diff.g;
			} else if(RGB.g==Value.b){
				Value.r=0.333333333f+diff.r-diff.b;
			} else if(RGB.b==Value.b){
				Value.r=0.666666667f+diff.g-diff.r;
			}
		}
		return Value;
	}
}
