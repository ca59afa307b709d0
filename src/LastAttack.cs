/*
 * A strike that FireShtorm spawns 20 units above the target. It explodes on its first contact with
 * anything other than another LastAttack. The explosion pushes rigidbodies within 5 units, spawns
 * effect prefabs, optional smoke and a sound, and frees the parent's attack slot. The object
 * itself is removed two seconds later.
 */
using UnityEngine;

public class LastAttack : MonoBehaviour {
	
	public FireShtorm Parent;
	public Vector3 EndPoint;
	public Transform ParentTransform;
	private float _speed = 10;
	private bool _move;
	private bool _isDead;
	private Vector3 _startPosition;


	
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
	
	// Use this for initialization
	void Start () {
		
		StartPosition=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!IsDead && Move){
			if(transform.position==EndPoint){
	
			}

		}
		
	}
	void  OnCollisionEnter (Collision collision) {
		// Skipping other LastAttack objects stops strikes from setting each other off. IsDead
		// blocks a repeat explosion during the two seconds before removal.
		if(!IsDead && collision.gameObject.GetComponent<LastAttack>()==null){
		Collider[] colliders = Physics.OverlapSphere(transform.position, 5);
		foreach( Collider hit in colliders ){
			// Force 100 with a 10-unit falloff radius and an upward modifier of 3, weaker than
			// FireGround's 600 with a 15-unit radius.
			if( hit && hit.rigidbody )
				hit.rigidbody.AddExplosionForce( 100, transform.position, 10,3);	
		}
			GameObject boom=Instantiate(Resources.Load("explosion 15",typeof(GameObject))) as GameObject;
			boom.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			boom.transform.localScale=new Vector3(3*SettingsClass.ExplosionSize,3*SettingsClass.ExplosionSize,3*SettingsClass.ExplosionSize);
			if(SettingsClass.SoundOn){
				AudioSource audio=Camera.main.GetComponent<AudioSource>();
				audio.mute=false;		
				audio.clip=(AudioClip)Resources.Load("Audio/Explosions/Car_explotion");
				audio.Play();
			}
			GameObject boom1=Instantiate(Resources.Load("attack 12",typeof(GameObject))) as GameObject;
			boom1.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			boom1.transform.localScale=new Vector3(10*SettingsClass.ExplosionSize,10*SettingsClass.ExplosionSize,10*SettingsClass.ExplosionSize);
			GameObject boom2=Instantiate(Resources.Load("FireMedSide",typeof(GameObject))) as GameObject;
			boom2.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			if(SettingsClass.SmokeOn){
				GameObject boom3=Instantiate(Resources.Load("Thick Smoke",typeof(GameObject))) as GameObject;
				boom3.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				Destroy(boom3,10);
			}
			boom.transform.parent=ParentTransform;
			boom1.transform.parent=ParentTransform;
			boom2.transform.parent=ParentTransform;
			boom.transform.eulerAngles=ParentTransform.eulerAngles;
			boom1.transform.eulerAngles=ParentTransform.eulerAngles;
			boom2.transform.eulerAngles=ParentTransform.eulerAngles;
			Destroy(boom,2);
			Destroy(boom1,3);
			Destroy(boom2,10);
			// Removal is delayed two seconds, so the body can still collide in that time; only the
			// IsDead flag below stops it exploding again.
			Destroy(gameObject,2);
			// The count drops at the explosion, two seconds before the object disappears, so a new
			// attack can launch right away.
			Parent.ExplosionCount--;
			IsDead=true;
		}
	}
	/// <summary>
	/// Returns to the Start position and shows the renderer again.
	/// </summary>
	public void ReloadPossition(){
		IsDead=false;
		transform.position=StartPosition;
		renderer.enabled=true;
	}
	

}
