/*
 * Runs a FireShtorm attack from the command line. The first argument names an AttackType, and each
 * further argument is a screen point: a right click, or a touch when it starts with "touch:".
 * After building the scene, it steps Scene.Frame at 0.02 s a frame and feeds point k on frame
 * 50*(k+1), one point a second. After each frame it prints, stamped with Time.time, the objects
 * that appeared or vanished, any sound started, and changes of ExplosionCount and of the touch
 * hint. Bad arguments give a usage message and exit code 2.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for FireShtorm. It builds the scene, feeds one click or touch each
/// second of game time, runs the frames and prints what happens.
/// </summary>
public static class Program {

	// The scene that FireShtorm's inspector fields expect, with FireShtorm on the main camera.
	public static FireShtorm BuildScene(){
		// Empties the object list and resets time, input and physics contacts, so a second call
		// starts from nothing.
		Scene.Clear();
		// The floor's top face is at y=0, and the crate, centred at y=0.5 with size 1, rests on
		// it.
		GameObject floor=Block("Floor",new Vector3(0,-0.5f,0),new Vector3(100,1,100));
		Block("Target",new Vector3(0,1,5),new Vector3(2,2,2));
		Block("Crate",new Vector3(3,0.5f,5),Vector3.one).AddComponent<Rigidbody>();
		GameObject main=new GameObject("Main Camera");
		main.transform.position=new Vector3(0,8,-10);
		main.transform.eulerAngles=new Vector3(25,0,0);
		main.AddComponent<Camera>();
		main.AddComponent<AudioSource>();
		FireShtorm fireShtorm=main.AddComponent<FireShtorm>();
		fireShtorm.Floor=floor;
		fireShtorm.StartPossitionMeteor=new GameObject("StartPossitionMeteor");
		fireShtorm.StartPossitionMeteor.transform.position=new Vector3(-10,20,10);
		fireShtorm.StartPossitionSnowBall=new GameObject("StartPossitionSnowBall");
		fireShtorm.StartPossitionSnowBall.transform.position=new Vector3(8,6,-8);
		fireShtorm.StartPossitionrGranade=new GameObject("StartPossitionrGranade");
		fireShtorm.StartPossitionrGranade.transform.position=new Vector3(0,6,-10);
		// Only this texture starts enabled; the screen-sized one covers all of the stub's 800×600
		// screen.
		fireShtorm.GuiTexture=Texture("GuiTexture",new Rect(700,20,80,80),true);
		fireShtorm.GuiTextureTouch=Texture("GuiTextureTouch",new Rect(300,250,200,100),false);
		fireShtorm.GuiTextureScreen=Texture("GuiTextureScreen",new Rect(0,0,800,600),false);
		return fireShtorm;
	}

	static GameObject Block(string name,Vector3 position,Vector3 scale){
		GameObject block=new GameObject(name);
		block.transform.position=position;
		block.transform.localScale=scale;
		block.AddComponent<BoxCollider>();
		return block;
	}
	static GUITexture Texture(string name,Rect pixelInset,bool enabled){
		GUITexture texture=new GameObject(name).AddComponent<GUITexture>();
		texture.pixelInset=pixelInset;
		texture.enabled=enabled;
		return texture;
	}

	static int Main(string[] args){
		AttackType attackType=AttackType.FireBall;
		List<Vector2> points=new List<Vector2>();
		List<bool> touches=new List<bool>();
		// At least one point is needed. IsDefined rejects numeric text that parses but names no
		// member, such as "9".
		bool valid=args.Length>1 && Enum.TryParse(args[0],out attackType) && Enum.IsDefined(attackType);
		for(int i=1;valid && i<args.Length;i++){
			bool touch=args[i].StartsWith("touch:");
			// "touch:400,300" drops the six-character prefix and splits into "400" and "300"; a
			// point with more or fewer commas fails the check below.
			string[] xy=args[i].Substring(touch ? 6 : 0).Split(',');
			float x=0, y=0;
			// The invariant culture makes "1.5" parse the same under any locale. A failed point is
			// still added, but the loop then stops and only the usage is printed.
			valid=xy.Length==2 && float.TryParse(xy[0],NumberStyles.Float,CultureInfo.InvariantCulture,out x) && float.TryParse(xy[1],NumberStyles.Float,CultureInfo.InvariantCulture,out y);
			points.Add(new Vector2(x,y));
			touches.Add(touch);
		}
		if(!valid){
			Console.Error.WriteLine("usage: dotnet run --project example -- ATTACK x,y|touch:x,y ...");
			Console.Error.WriteLine("ATTACK is one of: "+string.Join(", ",Enum.GetNames(typeof(AttackType))));
			return 2;
		}
		SettingsClass.AttackType=attackType;
		FireShtorm fireShtorm=BuildScene();
		AudioSource audio=fireShtorm.GetComponent<AudioSource>();
		HashSet<GameObject> seen=new HashSet<GameObject>(Scene.Objects);
		int explosionCount=0;
		bool touchHint=false;
		// One point a second, then on until the effects of the last one are gone (30 s at the most).
		for(int frame=1;frame<=50*(points.Count+30);frame++){
			int next=frame/50-1;
			if(frame%50==0 && next<points.Count){
				// Click and Touch only set input for the next Scene.Frame, which clears it again
				// at the end.
				if(touches[next]) Scene.Touch(points[next],TouchPhase.Ended);
				else Scene.Click(points[next]);
				// The point is cast to Vector3 because that type has the formatted ToString.
				Print((touches[next] ? "touch " : "click ")+(Vector3)points[next]);
			}
			Scene.Frame();
			// The scene is compared with the set taken after the previous frame. Objects created
			// and killed within one frame, such as the originals that CreateObjects destroys, show
			// in neither list.
			foreach(GameObject g in seen){
				if(!Scene.Objects.Contains(g)) Print("- "+g.name+" at "+g.transform.position);
			}
			foreach(GameObject g in Scene.Objects){
				if(!seen.Contains(g)) Print("+ "+g.name+" at "+g.transform.position+" scale "+g.transform.localScale+" parent "+(g.transform.parent==null ? "none" : g.transform.parent.name));
			}
			seen=new HashSet<GameObject>(Scene.Objects);
			// The source is stopped after printing, so each Play is reported once.
			if(audio.isPlaying){
				Print("sound "+audio.clip.name);
				audio.Stop();
			}
			if(fireShtorm.ExplosionCount!=explosionCount){
				explosionCount=fireShtorm.ExplosionCount;
				Print("ExplosionCount "+explosionCount);
			}
			if(fireShtorm.GuiTextureTouch.enabled!=touchHint){
				touchHint=fireShtorm.GuiTextureTouch.enabled;
				Print("touch hint "+(touchHint ? "shown" : "hidden"));
			}
			// The earliest stop comes a second after the last point. With 1 point, fed at frame
			// 50, next first reaches 1 at frame 100.
			if(next>=points.Count && explosionCount==0 && Scene.PendingDestroys==0) break;
		}
		return 0;
	}

	static void Print(string line){
		// Time.time has already been advanced by Frame, so the first frame prints 0.02.
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,"{0,6:F2}s {1}",Time.time,line));
	}
}
