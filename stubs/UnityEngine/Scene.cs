// A stand-in for the Unity engine, which can't run here. Scene is not Unity's: it is the small driver
// that does the player loop's part for the start and the tests, with Instantiate and Destroy behind it.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Scene {
		public static readonly List<GameObject> Objects=new List<GameObject>();
		private static readonly Dictionary<GameObject, float> _destroyAt=new Dictionary<GameObject, float>();

		public static int PendingDestroys { get { return _destroyAt.Count; } }

		// Input of the next frame: the right button goes down at a screen point.
		public static void Click (Vector3 screenPoint) {
			Input.mousePosition=screenPoint;
			Input.rightButtonDown=true;
		}
		// Input of the next frame: one touch, which also moves mousePosition there.
		public static void Touch (Vector2 screenPoint, TouchPhase phase) {
			Input.touches=new Touch[]{new Touch{position=screenPoint,phase=phase}};
			Input.mousePosition=screenPoint;
		}

		// Start once on new behaviours, Update on live ones, a physics step, then the destroys that are due.
		public static void Frame () {
			List<MonoBehaviour> behaviours=new List<MonoBehaviour>();
			foreach(GameObject g in Objects){
				foreach(Component c in g.components){
					if(c is MonoBehaviour b) behaviours.Add(b);
				}
			}
			foreach(MonoBehaviour b in behaviours){
				if(!b.started){
					b.started=true;
					Send(b,"Start");
				}
			}
			foreach(MonoBehaviour b in behaviours){
				if(b && b.enabled) Send(b,"Update");
			}
			Physics.Step();
			Time.time+=Time.deltaTime;
			foreach(KeyValuePair<GameObject, float> due in new List<KeyValuePair<GameObject, float>>(_destroyAt)){
				if(due.Value<=Time.time+1e-4f) Kill(due.Key);
			}
			Input.rightButtonDown=false;
			Input.touches=new Touch[0];
		}

		public static void Clear () {
			Objects.Clear();
			_destroyAt.Clear();
			Physics.Clear();
			Time.time=0;
			Input.rightButtonDown=false;
			Input.touches=new Touch[0];
		}

		internal static void Destroy (GameObject g, float t) {
			float at=Time.time+t;
			if(!_destroyAt.TryGetValue(g,out float set) || at<set) _destroyAt[g]=at;
		}
		private static void Kill (GameObject g) {
			_destroyAt.Remove(g);
			if(g.dead) return;
			foreach(Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			Send(g,"OnDestroy");
			g.dead=true;
			g.transform.parent=null;
			Objects.Remove(g);
		}

		// Messages are found by name, whatever their access, as Unity does; only those that return void.
		internal static void Send (GameObject g, string message, params object[] args) {
			foreach(Component c in g.components.ToArray()){
				if(c is MonoBehaviour b) Send(b,message,args);
			}
		}
		private static void Send (MonoBehaviour b, string message, params object[] args) {
			MethodInfo m=b.GetType().GetMethod(message,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if(m!=null && m.ReturnType==typeof(void)) m.Invoke(b,BindingFlags.DoNotWrapExceptions,null,m.GetParameters().Length==0 ? null : args,null);
		}

		// Instantiate: a copy with its components and children at the original's world place, named
		// "name(Clone)"; fields that pointed into the original's hierarchy point into the copy.
		internal static GameObject Clone (GameObject original) {
			Dictionary<Object, Object> map=new Dictionary<Object, Object>();
			GameObject copy=Copy(original,null,map);
			copy.name=original.name+"(Clone)";
			copy.transform.position=original.transform.position;
			copy.transform.rotation=original.transform.rotation;
			foreach(Object o in map.Values){
				if(!(o is Component) || o is Transform) continue;
				for(System.Type t=o.GetType();t!=typeof(Object);t=t.BaseType){
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.DeclaredOnly)){
						if(f.GetValue(o) is Object v && map.TryGetValue(v,out Object w)) f.SetValue(o,w);
					}
				}
				if(o is Behaviour b) b.started=false;
			}
			return copy;
		}
		private static GameObject Copy (GameObject g, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy=new GameObject(g.name);
			map[g]=copy;
			map[g.transform]=copy.transform;
			copy.transform.parent=parent;
			copy.transform.localPosition=g.transform.localPosition;
			copy.transform.localRotation=g.transform.localRotation;
			copy.transform.localScale=g.transform.localScale;
			for(int i=1;i<g.components.Count;i++){
				Component c=g.components[i].Copy();
				map[g.components[i]]=c;
				copy.components.Add(c);
			}
			foreach(Transform child in g.transform.children) Copy(child.gameObject,copy.transform,map);
			return copy;
		}
	}
}
