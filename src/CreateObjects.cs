using UnityEngine;

/// <summary>
/// Builds the attack objects that FireShtorm instantiates. What they build is only the original of
/// that copy: it is destroyed at the end of the frame, after FireShtorm's Instantiate.
/// </summary>
public class CreateObjects {

	public static GameObject B_FireBall(Vector3 position){
		return Create<Meteor>("Meteor",position);
	}
	public static GameObject B_Laser(Vector3 position){
		return Create<Laser>("Laser",position);
	}
	public static GameObject B_SnowBall(Vector3 position){
		return Create<SnowBall>("SnowBall",position);
	}
	public static GameObject B_FireGround(Vector3 position){
		GameObject fireGround=Create<FireGround>("FireGround",position);
		fireGround.AddComponent<SphereCollider>();
		fireGround.AddComponent<Rigidbody>();
		return fireGround;
	}
	public static GameObject B_LastAttack(Vector3 position){
		GameObject lastAttack=Create<LastAttack>("LastAttack",position);
		lastAttack.AddComponent<SphereCollider>();
		lastAttack.AddComponent<Rigidbody>();
		return lastAttack;
	}
	// The launcher, with the Roket and the aim point as children wired into its fields.
	public static GameObject B_RPG(Vector3 position){
		GameObject rpg=Create<Rpg>("RPG",position);
		rpg.AddComponent<BoxCollider>().size=new Vector3(0.3f,0.3f,1);
		rpg.AddComponent<Rigidbody>().isKinematic=true;
		Rpg scriptRpg=rpg.GetComponent<Rpg>();
		GameObject roket=Create<Airplane>("Roket",position+Vector3.forward*0.5f);
		roket.AddComponent<SphereCollider>().radius=0.2f;
		roket.AddComponent<Rigidbody>().isKinematic=true;
		roket.transform.parent=rpg.transform;
		scriptRpg.Roket=roket.GetComponent<Airplane>();
		scriptRpg.gameObjectPoint=new GameObject("Point").transform;
		scriptRpg.gameObjectPoint.parent=rpg.transform;
		return rpg;
	}

	static GameObject Create<T>(string name,Vector3 position) where T:Component,new(){
		GameObject attack=new GameObject(name);
		attack.transform.position=position;
		attack.AddComponent<T>();
		attack.AddComponent<MeshRenderer>();
		Object.Destroy(attack);
		return attack;
	}
}
