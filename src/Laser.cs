/*
 * A laser strike that FireShtorm spawns 10 units above the target. It moves straight down to
 * EndPoint at Speed units per second. When it arrives it spawns effect prefabs, optional smoke and
 * a sound when enabled, then destroys itself and decrements the parent's ExplosionCount.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

	public FireShtorm Parent;
	public Vector3 EndPoint;
	public Transform ParentTransform;
	private float _speed = 12;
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
			// Equality is reached because MoveTowards returns the target itself once the remaining
			// distance fits in one step. Unity's Vector3 == also allows tiny differences.
			if(transform.position==EndPoint){
				GameObject boom=Instantiate(Resources.Load("FX_V0.2/LightingExplotion",typeof(GameObject))) as GameObject;
				boom.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				// Scale follows the global ExplosionSize; with ExplosionSize 2 the effect is 3
				// units per axis.
				boom.transform.localScale=new Vector3(1.5f*SettingsClass.ExplosionSize,1.5f*SettingsClass.ExplosionSize,1.5f*SettingsClass.ExplosionSize);
				if(SettingsClass.SoundOn){
					AudioSource audio=Camera.main.GetComponent<AudioSource>();
					audio.mute=false;		
					audio.clip=(AudioClip)Resources.Load("Audio/explosion2");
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
				// ParentTransform must be set before this point, because its eulerAngles are read
				// right after parenting.
				boom.transform.parent=ParentTransform;
				boom1.transform.parent=ParentTransform;
				boom2.transform.parent=ParentTransform;
				boom.transform.eulerAngles=ParentTransform.eulerAngles;
				boom1.transform.eulerAngles=ParentTransform.eulerAngles;
				boom2.transform.eulerAngles=ParentTransform.eulerAngles;
				Destroy(boom,2);
				Destroy(boom1,3);
				Destroy(boom2,10);
				Destroy(gameObject);
				IsDead=true;
				// The slot counted when FireShtorm launched this laser is released here, so Parent
				// must be assigned.
				Parent.ExplosionCount--;
			}
			else{
				// At Speed 12 and a 0.02 s frame, a step is 0.24 units, so the 10-unit drop takes
				// about 42 frames.
				float step = Speed * Time.deltaTime;
				transform.position=Vector3.MoveTowards(transform.position,EndPoint, step);
			}
		}

	}
	/// <summary>
	/// Returns to the Start position and shows the renderer; Move is left unchanged.
	/// </summary>
	public void ReloadPossition(){
		IsDead=false;
		transform.position=StartPosition;
		renderer.enabled=true;
	}

}
