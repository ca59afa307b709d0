/*
 * A launcher on the camera for the Airplane attack mode. It slides toward EndPoint. On the next
 * right click or ended touch over a collider, it aims at the hit point and releases its Roket.
 * Releasing makes both bodies non-kinematic and sets Roket.Move. It also pushes the launcher
 * sideways and destroys it after two seconds; OnDestroy then clears RpgUse so FireShtorm builds a
 * new launcher.
 */
using UnityEngine;

public class Rpg : MonoBehaviour {
	public FireShtorm fireShtorm;
	public Airplane Roket;
	public FireShtorm Parent;
	public Vector3 EndPoint;
	public Vector3 EndPoint0;
	public Transform ParentTransform;
	public Transform gameObjectPoint;
	public Vector3 Angel = Vector3.forward;
	private float _speed = 14;
	public bool _move;
	private bool _isDead;
	private Vector3 _startPosition;
	private bool _completePoint1;
	private bool _explosCompleted;
	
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
		EndPoint0=new Vector3(transform.position.x+15,transform.position.y,transform.position.z-15);
		
	}
	

	void Update () {
		if(!IsDead){
			// FireShtorm places EndPoint 2 units below the spawn height. The launcher keeps moving
			// toward it while waiting for input.
			if(transform.position!=EndPoint){
				float step = Speed * Time.deltaTime;
				transform.position=Vector3.MoveTowards(transform.position,EndPoint, step);
			}
			RaycastHit hit;
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit)){
				if(Input.GetMouseButtonDown(1) || (Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Ended))
				{
					// gameObjectPoint must be assigned. It serves as a look-at target so the
					// launcher faces the hit point before release.
					gameObjectPoint.position=new Vector3(hit.point.x,hit.point.y,hit.point.z);
					transform.LookAt(gameObjectPoint);
					Roket.Rpg=gameObject;
					Rigidbody rpgRigidbody=GetComponent<Rigidbody>();
					rpgRigidbody.isKinematic=false;
					Rigidbody RoketRigidbody=Roket.GetComponent<Rigidbody>();
					RoketRigidbody.isKinematic=false;
					Roket.Move=true;
					// The push is along the launcher's right axis after LookAt, so it moves
					// sideways relative to the aim.
					gameObject.rigidbody.AddForce(transform.right*200,ForceMode.Acceleration);
					Destroy(gameObject,2);
					IsDead=true;
				}
			}
		}
	}
	void  OnCollisionEnter (Collision collision) {
	}
	/// <summary>
	/// Clearing RpgUse lets FireShtorm's next Update spawn a fresh launcher.
	/// </summary>
	void OnDestroy(){
		if(fireShtorm!=null){
			fireShtorm.RpgUse=false;
		}
	}
	
	public void ReloadPossition(){
		IsDead=false;
		transform.position=StartPosition;
		renderer.enabled=true;
	}

}
