/*
 * A fireball that FireShtorm spawns at the meteor start marker. It moves in a straight line toward
 * the clicked point at Speed units per second. On reaching EndPoint it spawns an explosion, a
 * burst and a fire prefab, plus optional smoke and sound. It parents them to the floor, then
 * destroys itself and frees the parent's attack slot.
 */
using UnityEngine;

public class Meteor : MonoBehaviour {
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
				GameObject boom=Instantiate(Resources.Load("FX_V0.2/RoketExplotion",typeof(GameObject))) as GameObject;
				boom.transform.localPosition=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				boom.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				// Sizes here are fixed, unlike Laser and FireGround, which multiply by
				// SettingsClass.ExplosionSize.
				boom.transform.localScale=new Vector3(3,3,3);
				if(SettingsClass.SoundOn){
					AudioSource audio=Camera.main.GetComponent<AudioSource>();
					audio.mute=false;		
					audio.clip=(AudioClip)Resources.Load("Audio/Explosions/FireBall_explosion");
					audio.Play();
				}
				GameObject boom1=Instantiate(Resources.Load("attack 12",typeof(GameObject))) as GameObject;
				boom1.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				boom1.transform.localScale=new Vector3(10,10,10);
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
				// Lifetimes differ per effect: explosion 5 s, burst 3 s, fire and smoke 10 s.
				Destroy(boom,5);
				Destroy(boom1,3);
				Destroy(boom2,10);
				Destroy(gameObject);
				// Hiding the renderer makes the meteor vanish this frame, since Destroy only takes
				// effect at the end of the frame.
				renderer.enabled=false;
				IsDead=true;
				Parent.ExplosionCount--;
			}
			else{
				// At Speed 10 and 60 frames per second, each step is about 0.167 units, so a
				// 25-unit flight takes 150 frames.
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
