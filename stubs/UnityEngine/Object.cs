// A stand-in for the Unity engine, which can't run here: only the members this project calls,
// written from those callers. Objects, components, the transform hierarchy, audio, GUI and Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal virtual bool Dead { get { return false; } }

		// False for null and for destroyed objects, as in Unity.
		public static implicit operator bool (Object o) {
			return (object)o!=null && !o.Dead;
		}
		public static Object Instantiate (Object original) {
			return Scene.Clone((GameObject)original);
		}
		public static void Destroy (Object obj, float t=0) {
			Scene.Destroy((GameObject)obj,t);
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components=new List<Component>();
		internal bool dead;

		public GameObject (string name) {
			this.name=name;
			AddComponent<Transform>();
			Scene.Objects.Add(this);
		}
		internal override bool Dead { get { return dead; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T> () where T : Component, new() {
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T> () where T : Component {
			foreach(Component c in components){
				if(c is T found) return found;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal override bool Dead { get { return gameObject.dead; } }
		public override string name { get { return gameObject.name; } set { gameObject.name=value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
		internal Component Copy () {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled=true;
		internal bool started;
	}
	public class MonoBehaviour : Behaviour {
	}
	public class Renderer : Component {
		public bool enabled=true;
	}
	public class MeshRenderer : Renderer {
	}

	// Local values are kept against the parent; a child follows its parent's position and rotation.
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation=Quaternion.identity;
		public Vector3 localScale=Vector3.one;
		internal List<Transform> children=new List<Transform>();
		private Transform _parent;

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p=position;
				Quaternion r=rotation;
				if(_parent!=null) _parent.children.Remove(this);
				_parent=value;
				if(value!=null) value.children.Add(this);
				position=p;
				rotation=r;
			}
		}
		public Vector3 position {
			get { return _parent==null ? localPosition : _parent.position+_parent.rotation*localPosition; }
			set { localPosition=_parent==null ? value : Quaternion.Inverse(_parent.rotation)*(value-_parent.position); }
		}
		public Quaternion rotation {
			get { return _parent==null ? localRotation : _parent.rotation*localRotation; }
			set { localRotation=_parent==null ? value : Quaternion.Inverse(_parent.rotation)*value; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation=Quaternion.Euler(value.x,value.y,value.z); }
		}
		public Vector3 forward { get { return rotation*Vector3.forward; } }
		public Vector3 right { get { return rotation*Vector3.right; } }

		public void LookAt (Transform target) {
			rotation=Quaternion.LookRotation(target.position-position);
		}
	}

	// A perspective camera; Camera.main is the scene's first camera.
	public class Camera : Behaviour {
		public float fieldOfView=60;

		public static Camera main {
			get {
				foreach(GameObject g in Scene.Objects){
					Camera c=g.GetComponent<Camera>();
					if(c) return c;
				}
				return null;
			}
		}
		public Ray ScreenPointToRay (Vector3 position) {
			float tan=(float)Math.Tan(fieldOfView*Math.PI/360);
			float x=(2*position.x/Screen.width-1)*tan*Screen.width/Screen.height;
			float y=(2*position.y/Screen.height-1)*tan;
			Vector3 direction=transform.forward+transform.right*x+transform.rotation*Vector3.up*y;
			return new Ray(transform.position,direction.normalized);
		}
	}

	public class AudioClip : Object {
	}
	// Nothing is heard here: Play marks the source as playing until Stop.
	public class AudioSource : Behaviour {
		public bool mute;
		public AudioClip clip;
		public bool isPlaying;

		public void Play () {
			isPlaying=true;
		}
		public void Stop () {
			isPlaying=false;
		}
	}

	// Drawn nowhere; HitTest is against pixelInset, in screen pixels.
	public class GUITexture : Behaviour {
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition) {
			return pixelInset.Contains(screenPosition);
		}
	}

	// Loads from the Resources folder beside the build: X.prefab as a GameObject named X that is not in
	// the scene until instantiated, X.wav as an AudioClip named X, null when neither is there.
	public static class Resources {
		public static Object Load (string path) {
			return Load(path,typeof(Object));
		}
		public static Object Load (string path, Type systemTypeInstance) {
			string file=Path.Combine(AppContext.BaseDirectory,"Resources",path);
			string name=Path.GetFileName(path);
			if(systemTypeInstance.IsAssignableFrom(typeof(GameObject)) && File.Exists(file+".prefab")){
				GameObject prefab=new GameObject(name);
				Scene.Objects.Remove(prefab);
				return prefab;
			}
			if(systemTypeInstance.IsAssignableFrom(typeof(AudioClip)) && File.Exists(file+".wav")){
				return new AudioClip{name=name};
			}
			return null;
		}
	}
}
