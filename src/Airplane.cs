using UnityEngine;

/// <summary>
/// Rocket held by the Rpg launcher. Once Move is set it leaves the launcher, flies along its forward
/// direction and explodes on its first collision with anything but its own launcher.
/// </summary>
public class Airplane : MonoBehaviour {
	public GameObject Rpg;
	public Transform ParentTransform;
	private float _speed = 20;
	private bool _move;
	private bool _isDead;
	private FireShtorm _parent;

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
	public FireShtorm Parent { 
		get{ return _parent;}
		set{_parent=value;}
	}

	// Update is called once per frame
	void Update () {
		if(!IsDead && Move){
			if(transform.parent!=null){
				Parent=Rpg.GetComponent<Rpg>().fireShtorm;
				transform.parent=null;
			}
			rigidbody.velocity=transform.forward*Speed;
		}
	}

	void  OnCollisionEnter (Collision collision) {
		if(!IsDead && collision.gameObject!=Rpg){
		Collider[] colliders = Physics.OverlapSphere(transform.position, 5);
		foreach( Collider hit in colliders ){
			if( hit && hit.rigidbody )
				hit.rigidbody.AddExplosionForce( 100, transform.position, 10,3);	
		}
			GameObject boom=Instantiate(Resources.Load("FX_V0.2/RoketExplotion",typeof(GameObject))) as GameObject;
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
			if(SettingsClass.SmokeOn){
				GameObject boom2=Instantiate(Resources.Load("Thick Smoke",typeof(GameObject))) as GameObject;
				boom2.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				Destroy(boom2,10);
			}
			boom.transform.parent=ParentTransform;
			boom1.transform.parent=ParentTransform;
			boom.transform.eulerAngles=ParentTransform.eulerAngles;
			boom1.transform.eulerAngles=ParentTransform.eulerAngles;
			Destroy(boom,2);
			Destroy(boom1,3);
			Destroy(gameObject);
			IsDead=true;
			// The click that fired the rocket took an attack slot in FireShtorm; it is released here.
			Parent.ExplosionCount--;
		}
	}

}
