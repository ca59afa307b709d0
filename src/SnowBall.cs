/*
 * A snowball that FireShtorm spawns at the snowball start marker. It moves straight toward the
 * clicked point at Speed units per second. On reaching EndPoint it spawns snow effects, a burst,
 * optional smoke and a sound, and parents them to the floor with the floor's rotation. It then
 * destroys itself and frees the parent's attack slot.
 */
using UnityEngine;

public class SnowBall : MonoBehaviour {
	
	public FireShtorm Parent;
	public Vector3 EndPoint;
	public Transform ParentTransform;
	private float _speed = 6;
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
			// Arrival is checked before moving, so it is handled one frame after the last
			// MoveTowards step lands on EndPoint.
			if(transform.position==EndPoint){
				GameObject boom=Instantiate(Resources.Load("SnowBallExplosion",typeof(GameObject))) as GameObject;
				boom.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				boom.transform.localScale=new Vector3(3,3,3);
				if(SettingsClass.SoundOn){
					AudioSource audio=Camera.main.GetComponent<AudioSource>();
					audio.mute=false;		
					audio.clip=(AudioClip)Resources.Load("explosion2");
					audio.Play();
				}
				GameObject boom1=Instantiate(Resources.Load("attack 12",typeof(GameObject))) as GameObject;
				boom1.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				boom1.transform.localScale=new Vector3(10,10,10);
				GameObject boom2=Instantiate(Resources.Load("FireMedSideSnow",typeof(GameObject))) as GameObject;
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
				// Lifetimes: explosion and burst 3 s, fire and smoke 10 s.
				Destroy(boom,3);
				Destroy(boom1,3);
				Destroy(boom2,10);
				Destroy(gameObject);
				IsDead=true;
				// Parent must be set by the spawner; this frees the slot FireShtorm counted at
				// launch.
				Parent.ExplosionCount--;
			}
			else{
				// At Speed 6 and a 0.05 s frame, a step is 0.3 units. MoveTowards never
				// overshoots, so the last step lands exactly on EndPoint.
				float step = Speed * Time.deltaTime;
				transform.position=Vector3.MoveTowards(transform.position,EndPoint, step);
			}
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
