/*
 * Measures the frame rate and draws it with a version label in a box covering 20 percent of the
 * width and 10 percent of the height at the bottom left of the base window. Start must run before
 * Draw because it sets the box and the version text and resets the timing. Update counts frames
 * and recomputes fps after each half second. Draw paints only on Repaint events, with the version
 * on the first 20-pixel row and fps on the second.
 */
using UnityEngine;

class FpsCounter{
	float updateInterval=0.5f;
	float lastTime;
	int frames;
	float fps;
	Rect groupRect;
	Rect fpsRect;
	Rect statsRect;
	string fpsText;
	string versionText;
	internal FpsCounter(){groupRect=new Rect();fpsRect=new Rect();statsRect=new Rect();fpsText=string.Empty;versionText=string.Empty;}
	internal void Start(){
		versionText="version: "+ServerHandler.version;
		float x=World.BaseWindowRect.width*20f/100f;
		float y=World.BaseWindowRect.height*10f/100f;
		groupRect=new Rect(0,World.BaseWindowRect.yMax-y,x,y);
		lastTime=Time.realtimeSinceStartup;
		frames=0;
		x=World.BaseWindowRect.width*20f/100f;
		y=World.BaseWindowRect.height*10f/100f;
		fpsRect = new Rect(0,World.BaseWindowRect.yMax-y,x,y-20f);
		lastTime=Time.realtimeSinceStartup;
		frames=0;
		x=World.BaseWindowRect.width*20f/100f;
		y=World.BaseWindowRect.height*10f/100f;
		statsRect = new Rect(0,World.BaseWindowRect.height-y,x,y-10f);
		lastTime=Time.realtimeSinceStartup;
		frames=0;
	}
	internal void Draw(){
		if(Event.current.type==EventType.Repaint){
			GUI.BeginGroup(groupRect);
			GUI.Label(new Rect(0,20,groupRect.width,20),fpsText);
			GUI.Label(new Rect(0,0,groupRect.width,20),versionText);
			GUI.EndGroup();
		}
	}
	internal void Update(){
		frames++;
		float timeNow=Time.realtimeSinceStartup;
		if(timeNow>lastTime+updateInterval){
			// For example, 31 frames over 0.52 s give about 59.6 fps; the text is rebuilt every
			// frame but the value changes once per interval.
			fps=frames/(timeNow-lastTime);
			frames=0;
			lastTime=timeNow;
		}
		fpsText=" fps: "+fps.ToString("f2");
	}
}
