// A stand-in for the Unity engine, which can't run here: only the members this project calls,
// written from those callers. Plain physics: colliders are axis-aligned boxes, bodies have a mass of 1.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		// Half the size of the box in world units.
		internal virtual Vector3 Extents () {
			return Vector3.zero;
		}
		internal bool Overlaps (Vector3 center, Vector3 extents) {
			Vector3 c=transform.position, e=Extents();
			for(int i=0;i<3;i++){
				if(Math.Abs(center[i]-c[i])>=extents[i]+e[i]-1e-4f) return false;
			}
			return true;
		}
	}
	public class BoxCollider : Collider {
		public Vector3 size=Vector3.one;

		internal override Vector3 Extents () {
			Vector3 s=transform.localScale;
			return new Vector3(size.x*s.x,size.y*s.y,size.z*s.z)/2;
		}
	}
	public class SphereCollider : Collider {
		public float radius=0.5f;

		internal override Vector3 Extents () {
			Vector3 s=transform.localScale;
			return Vector3.one*radius*Math.Max(s.x,Math.Max(s.y,s.z));
		}
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce (Vector3 force, ForceMode mode=ForceMode.Force) {
			velocity+=mode==ForceMode.Force || mode==ForceMode.Acceleration ? force*Time.deltaTime : force;
		}
		// Pushes away from the position, lowered by upwardsModifier, fading to nothing at the radius.
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier=0) {
			Vector3 away=transform.position-(explosionPosition-Vector3.up*upwardsModifier);
			float distance=away.magnitude;
			if(distance<explosionRadius){
				AddForce(away.normalized*explosionForce*(1-distance/explosionRadius));
			}
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics {
		private static HashSet<(GameObject, GameObject)> _contacts=new HashSet<(GameObject, GameObject)>();

		// The nearest collider that the ray enters.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo=new RaycastHit();
			float nearest=float.MaxValue;
			foreach(Collider c in Colliders()){
				Vector3 center=c.transform.position, e=c.Extents();
				float near=0, far=float.MaxValue;
				for(int i=0;i<3 && near<=far;i++){
					if(Math.Abs(ray.direction[i])<1e-8f){
						if(Math.Abs(ray.origin[i]-center[i])>e[i]) far=-1;
						continue;
					}
					float t1=(center[i]-e[i]-ray.origin[i])/ray.direction[i], t2=(center[i]+e[i]-ray.origin[i])/ray.direction[i];
					near=Math.Max(near,Math.Min(t1,t2));
					far=Math.Min(far,Math.Max(t1,t2));
				}
				if(near<=far && near<nearest){
					nearest=near;
					hitInfo.point=ray.origin+ray.direction*near;
					hitInfo.collider=c;
				}
			}
			return hitInfo.collider!=null;
		}
		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			List<Collider> found=new List<Collider>();
			foreach(Collider c in Colliders()){
				Vector3 center=c.transform.position, e=c.Extents();
				float d2=0;
				for(int i=0;i<3;i++){
					float d=Math.Max(Math.Abs(position[i]-center[i])-e[i],0);
					d2+=d*d;
				}
				if(d2<=radius*radius) found.Add(c);
			}
			return found.ToArray();
		}

		private static List<Collider> Colliders () {
			List<Collider> all=new List<Collider>();
			foreach(GameObject g in Scene.Objects){
				foreach(Component c in g.components){
					if(c is Collider collider) all.Add(collider);
				}
			}
			return all;
		}

		// One step: gravity, then each axis of the move in turn; a body whose collider would start to
		// touch another stops against it, and the first step of a touch sends OnCollisionEnter to both.
		internal static void Step () {
			HashSet<(GameObject, GameObject)> touching=new HashSet<(GameObject, GameObject)>();
			List<Collider> colliders=Colliders();
			foreach(GameObject g in Scene.Objects.ToArray()){
				Rigidbody body=g.GetComponent<Rigidbody>();
				if(body==null || body.isKinematic) continue;
				body.velocity+=new Vector3(0,-9.81f,0)*Time.deltaTime;
				Collider own=g.GetComponent<Collider>();
				for(int i=0;i<3;i++){
					Vector3 from=g.transform.position, to=from;
					to[i]+=body.velocity[i]*Time.deltaTime;
					Collider block=null;
					foreach(Collider c in colliders){
						if(own!=null && c.gameObject!=g && c.Overlaps(to,own.Extents()) && !c.Overlaps(from,own.Extents())) block=c;
					}
					if(block==null){
						g.transform.position=to;
						continue;
					}
					to[i]=block.transform.position[i]+(body.velocity[i]>0 ? -1 : 1)*(block.Extents()[i]+own.Extents()[i]);
					g.transform.position=to;
					body.velocity[i]=0;
					GameObject other=block.gameObject;
					if(touching.Add((g,other)) & touching.Add((other,g)) && !_contacts.Contains((g,other))){
						Scene.Send(g,"OnCollisionEnter",new Collision{gameObject=other});
						Scene.Send(other,"OnCollisionEnter",new Collision{gameObject=g});
					}
				}
			}
			_contacts=touching;
		}
		internal static void Clear () {
			_contacts.Clear();
		}
	}
}
