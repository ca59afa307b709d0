// A stand-in for the Unity engine, which can't run here: only the members this project calls,
// written from those callers. Vectors, rotations, rectangles and rays.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x=x; this.y=y; this.z=z;
		}
		public static Vector3 zero { get { return new Vector3(0,0,0); } }
		public static Vector3 one { get { return new Vector3(1,1,1); } }
		public static Vector3 up { get { return new Vector3(0,1,0); } }
		public static Vector3 right { get { return new Vector3(1,0,0); } }
		public static Vector3 forward { get { return new Vector3(0,0,1); } }

		/// <summary>
		/// Any index other than 0 or 1 reads and writes z in this stub, where Unity throws
		/// IndexOutOfRangeException.
		/// </summary>
		public float this[int index] {
			get { return index==0 ? x : index==1 ? y : z; }
			set { if(index==0) x=value; else if(index==1) y=value; else z=value; }
		}
		public float magnitude { get { return (float)Math.Sqrt(x*x+y*y+z*z); } }
		public Vector3 normalized { get { float m=magnitude; return m>1e-5f ? this/m : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x,-a.y,-a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x*d,a.y*d,a.z*d); }
		public static Vector3 operator * (float d, Vector3 a) { return a*d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x/d,a.y/d,a.z/d); }
		// Approximate, as in Unity.
		public static bool operator == (Vector3 a, Vector3 b) { Vector3 d=a-b; return d.x*d.x+d.y*d.y+d.z*d.z<1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a==b); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x,v.y,0); }
		public override bool Equals (object other) { return other is Vector3 v && x==v.x && y==v.y && z==v.z; }
		public override int GetHashCode () { return HashCode.Combine(x,y,z); }
		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture,"({0:F1}, {1:F1}, {2:F1})",x,y,z);
		}

		public static float Distance (Vector3 a, Vector3 b) { return (a-b).magnitude; }
		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y*b.z-a.z*b.y,a.z*b.x-a.x*b.z,a.x*b.y-a.y*b.x);
		}
		// Lands exactly on target once it is within maxDistanceDelta.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d=target-current;
			float m=d.magnitude;
			return m<=maxDistanceDelta || m==0 ? target : current+d/m*maxDistanceDelta;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x=x; this.y=y;
		}
	}

	// Euler angles in degrees, applied z, then x, then y, as in Unity.
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x=x; this.y=y; this.z=z; this.w=w;
		}
		public static Quaternion identity { get { return new Quaternion(0,0,0,1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y,a.w*b.y-a.x*b.z+a.y*b.w+a.z*b.x,
				a.w*b.z+a.x*b.y-a.y*b.x+a.z*b.w,a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u=new Vector3(q.x,q.y,q.z);
			Vector3 t=2*Vector3.Cross(u,v);
			return v+q.w*t+Vector3.Cross(u,t);
		}
		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion(-q.x,-q.y,-q.z,q.w);
		}
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			double half=angle*Math.PI/360;
			Vector3 a=axis.normalized*(float)Math.Sin(half);
			return new Quaternion(a.x,a.y,a.z,(float)Math.Cos(half));
		}
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y,Vector3.up)*AngleAxis(x,Vector3.right)*AngleAxis(z,Vector3.forward);
		}
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f=forward.normalized;
			return Euler(-Degrees(Math.Asin(f.y)),Degrees(Math.Atan2(f.x,f.z)),0);
		}
		public Vector3 eulerAngles {
			get {
				Vector3 f=this*Vector3.forward, r=this*Vector3.right, u=this*Vector3.up;
				return new Vector3(Wrap(-Degrees(Math.Asin(Math.Clamp(f.y,-1,1)))),Wrap(Degrees(Math.Atan2(f.x,f.z))),Wrap(Degrees(Math.Atan2(r.y,u.y))));
			}
		}
		private static float Degrees (double radians) {
			return (float)(radians*180/Math.PI);
		}
		private static float Wrap (float degrees) {
			return degrees<0 ? degrees+360 : degrees;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x=x; this.y=y; this.width=width; this.height=height;
		}
		public bool Contains (Vector3 point) {
			return point.x>=x && point.x<x+width && point.y>=y && point.y<y+height;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		/// <summary>
		/// This stub keeps the direction as given, where Unity's Ray normalizes it, so Raycast
		/// distances here are in multiples of the direction's length.
		/// </summary>
		public Ray (Vector3 origin, Vector3 direction) {
			this.origin=origin; this.direction=direction;
		}
	}
}
