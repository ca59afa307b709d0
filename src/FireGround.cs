/*
 * The projectile for the FireGround attack. On the first Update after Move is set, it gets one
 * acceleration push along the camera's view, then flies under physics until enough collisions make
 * it explode. The explosion pushes nearby rigidbodies, spawns three effect prefabs and destroys
 * the object. OnDestroy then decrements the parent's ExplosionCount. A projectile that drifts more
 * than 500 units from the main camera is also destroyed, so that path frees the slot through
 * OnDestroy too.
 */
using UnityEngine;

public class FireGround : MonoBehaviour {

	public FireShtorm Parent;
	public Vector3 EndPoint;
	public Transform ParentTransform;
	private float _speed = 3;
	private bool _move;
	private bool _isDead;
	private Vector3 _startPosition;
	/// <summary>
	/// The counter is pre-incremented and compared for equality, so a max of 0 or below is never
	/// reached.
	/// </summary>
	public int _collisiobCounterMax=1;
	public int _collisiobCounter;
	

	public float Speed { 
		get{ return _speed;}
		set{_speed=value;}
	}
	public bool Move { 
		get{ return _move;}
		set{_move=value;}
	}
	public bool IsDead { 
		get{ return _isDead;}
		set{_isDead=value;}
	}
	public Vector3 StartPosition { 
		get{ return _startPosition;}
		set{_startPosition=value;}
	}

	void Start () {

		StartPosition=new Vector3(transform.position.x,transform.position.y,transform.position.z);

	}
	
	// Update is called once per frame
	void Update () {
		// This distance check runs before the Move check, so even a projectile that never launched
		// is culled once it is 500 units from the camera.
		if(Vector3.Distance(Camera.main.transform.position,transform.position)>500){
			Destroy(gameObject);
		}
		if(!IsDead && Move){
			// The camera's forward vector has length 1, so for an EndPoint 20 units from the
			// camera the acceleration is 20 * 30 = 600 along the view. Clearing Move below limits
			// this to a single frame.
			gameObject.rigidbody.AddForce(Camera.main.transform.forward * Vector3.Distance(Camera.main.transform.position,EndPoint) *30,ForceMode.Acceleration);
			Move=false;
		}
	}


	
	void  OnCollisionEnter (Collision collision) {
		// Explodes on the contact that brings the counter to the max: the first, with a max of 1.
		if(!IsDead && ++_collisiobCounter==_collisiobCounterMax){
		// Each collider within 5 units that has a rigidbody gets force 600, with a 15-unit falloff
		// radius and an upward modifier of 3.
		Collider[] colliders = Physics.OverlapSphere(transform.position, 5);
		foreach( Collider hit in colliders ){
			if( hit && hit.rigidbody ){
				hit.rigidbody.AddExplosionForce( 600, transform.position, 15,3);	
			}
		}
			GameObject boom=Instantiate(Resources.Load("ExplosionLava",typeof(GameObject))) as GameObject;
			boom.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			boom.transform.localScale=new Vector3(3*SettingsClass.ExplosionSize,3*SettingsClass.ExplosionSize,3*SettingsClass.ExplosionSize);
			if(SettingsClass.SoundOn){
				AudioSource audio=Camera.main.GetComponent<AudioSource>();
				audio.mute=false;		
				audio.clip=(AudioClip)Resources.Load("Audio/Explosions/FireBall_explosion");
				audio.Play();
			}
			GameObject boom1=Instantiate(Resources.Load("attack 12",typeof(GameObject))) as GameObject;
			boom1.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			boom1.transform.localScale=new Vector3(10*SettingsClass.ExplosionSize,10*SettingsClass.ExplosionSize,10*SettingsClass.ExplosionSize);
			GameObject boom2=Instantiate(Resources.Load("attack 12",typeof(GameObject))) as GameObject;
			boom2.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			boom2.transform.localScale=new Vector3(10*SettingsClass.ExplosionSize,10*SettingsClass.ExplosionSize,10*SettingsClass.ExplosionSize);
			// Only boom and boom1 are parented to the floor and take its rotation; boom2 stays at
			// the scene root.
			boom.transform.parent=ParentTransform;
			boom1.transform.parent=ParentTransform;

			boom.transform.eulerAngles=ParentTransform.eulerAngles;
			boom1.transform.eulerAngles=ParentTransform.eulerAngles;
			Destroy(boom,2);
			Destroy(boom1,3);
			Destroy(boom2,3);
			// Destroy takes effect at the end of the frame, so setting IsDead next still blocks a
			// second contact reported before then.
			Destroy(gameObject);
			IsDead=true;
		}
	}

	/// <summary>
	/// This runs on either removal path, explosion or distance cull, so each projectile lowers the
	/// parent's count once.
	/// </summary>
	void OnDestroy(){
		if(Parent!=null){
			Parent.ExplosionCount--;
		}
	}

	/// <summary>
	/// Returns to the position recorded in Start and shows the renderer again; Move and the
	/// collision counter are left unchanged.
	/// </summary>
	public void ReloadPossition(){
		IsDead=false;
		transform.position=StartPosition;
		renderer.enabled=true;
	}


}
