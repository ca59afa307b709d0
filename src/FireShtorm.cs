/*
 * Each frame it raycasts the pointer and, on a right click or an ended touch, launches the attack
 * chosen in SettingsClass.AttackType at the hit point. Each launch builds a prefab through
 * CreateObjects and hands the projectile three things: this component as Parent, the floor
 * transform for parenting its effects, and an EndPoint. It then sets Move so the projectile acts
 * in its own Update. ExplosionCount counts launches and the projectile scripts decrement it. The
 * Airplane mode instead keeps one Rpg launcher on the camera, rebuilt whenever its OnDestroy
 * clears RpgUse.
 */
using UnityEngine;

public class FireShtorm : MonoBehaviour {
	public int ExplosionCount=0;
	public GameObject Aim;
	public GameObject StartPossitionMeteor;
	public GameObject StartPossitionSnowBall;
	public GameObject[] StartPossitionAirplane;
	public GameObject StartPossitionrGranade;
	public GameObject Floor;
	public GUITexture GuiTexture;
	public GUITexture GuiTextureBoom;
	public GUITexture GuiTextureTouch;
	public GUITexture GuiTextureScreen;
	public Vector3 SpaumRpg;
	public bool RpgUse;

	// Use this for initialization
	void Start () {
		// The touch hint textures show only while touch mode is on. The first accepted tap in
		// Update turns off both the flag and the textures.
		if(SettingsClass.IsTouch){
			GuiTextureTouch.enabled=true;
			GuiTextureScreen.enabled=true;

		}

	}

	// Update is called once per frame
	void Update () {
		// RpgUse is set before spawning so only one launcher exists at a time; only Rpg.OnDestroy
		// clears it.
		if(SettingsClass.AttackType==AttackType.Airplane && !RpgUse){
			RpgUse=true;
			SpaumRpg=new Vector3(1.700533f,Camera.main.transform.position.y+1,-8.48884f);
				GameObject rpg=Instantiate(CreateObjects.B_RPG(SpaumRpg))as GameObject;
			rpg.transform.rotation=Camera.main.transform.rotation;
			Rpg Scriptrpg=rpg.GetComponent<Rpg>();
				// Parenting to the camera makes the launcher follow the view. Its rocket gets the
				// floor instead, so the rocket's effects attach there.
				rpg.transform.parent=Camera.main.transform;
				Scriptrpg.ParentTransform=Camera.main.transform;
				Scriptrpg.Roket.ParentTransform=Floor.transform;
				Scriptrpg.EndPoint=new Vector3(1.700533f,Camera.main.transform.position.y-1,-1) ;
				Scriptrpg.fireShtorm=this;

		}
		RaycastHit hit;

		// Hits on these two named buttons are ignored, so pressing them does not also launch an
		// attack.
		if(Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition),out hit) &&
		   hit.collider.name!="PhotoButton"&& hit.collider.name!="SigInButton"){
			// A touch counts only if it ends outside GuiTexture, so taps on that control do not
			// fire.
			if(Input.GetMouseButtonDown(1) || 
			   (Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Ended && !GuiTexture.HitTest(Input.GetTouch(0).position))
			   ){
				if(SettingsClass.IsTouch){
					SettingsClass.IsTouch=false;
					GuiTextureScreen.enabled=false;
					GuiTextureTouch.enabled=false;
				}
				Vector3 position=new Vector3(hit.point.x,hit.point.y,hit.point.z);
				// At most ExplosionMaxCount attacks are live at once.
				if(ExplosionCount<SettingsClass.ExplosionMaxCount){
					if(SettingsClass.AttackType==AttackType.FireBall){
						GameObject meteor=Instantiate(CreateObjects.B_FireBall(StartPossitionMeteor.transform.position))as GameObject;
						Meteor scriptMeteor=meteor.GetComponent<Meteor>();
						scriptMeteor.Parent=this;
						scriptMeteor.ParentTransform=Floor.transform;
						scriptMeteor.EndPoint=position;
						scriptMeteor.Move=true;
					}
					else if(SettingsClass.AttackType==AttackType.Laser){
						GameObject laser=Instantiate(CreateObjects.B_Laser(new Vector3(position.x,position.y+10,position.z)))as GameObject;
						Laser scriptlaser=laser.GetComponent<Laser>();
						scriptlaser.Parent=this;
						scriptlaser.ParentTransform=Floor.transform;
						scriptlaser.EndPoint=position;
						scriptlaser.Move=true;
					}
					else if(SettingsClass.AttackType==AttackType.SnowBall){
						GameObject snowball=Instantiate(CreateObjects.B_SnowBall(StartPossitionSnowBall.transform.position))as GameObject;
						SnowBall scriptsnowball=snowball.GetComponent<SnowBall>();
						scriptsnowball.Parent=this;
						scriptsnowball.ParentTransform=Floor.transform;
						scriptsnowball.EndPoint=position;
						scriptsnowball.Move=true;
					}
					else if(SettingsClass.AttackType==AttackType.Airplane){

					}
					
					else if(SettingsClass.AttackType==AttackType.FireGround){
						// The grenade starts at half the hit point's x and z, at the grenade
						// marker's height. A hit at (10, 0, -6) launches from (5, y, -3), and the
						// EndPoint is set 2 units below the hit.
						Vector3 launchPosition=new Vector3(position.x/2,StartPossitionrGranade.transform.position.y,position.z/2);
						position=new Vector3(hit.point.x,hit.point.y-2,hit.point.z);
						GameObject Granade=Instantiate(CreateObjects.B_FireGround(launchPosition))as GameObject;
						FireGround scriptGranade=Granade.GetComponent<FireGround>();
						scriptGranade.Parent=this;
						scriptGranade.ParentTransform=Floor.transform;
						scriptGranade.EndPoint=position;
						scriptGranade.Move=true;
					}
					else if(SettingsClass.AttackType==AttackType.LastAttack){
						position=new Vector3(hit.point.x,hit.point.y,hit.point.z);
						GameObject lastAttack=Instantiate(CreateObjects.B_LastAttack(new Vector3(position.x,position.y+20,position.z)))as GameObject;
						LastAttack scriptLastAttack=lastAttack.GetComponent<LastAttack>();
						scriptLastAttack.Parent=this;
						scriptLastAttack.ParentTransform=Floor.transform;
						scriptLastAttack.EndPoint=position;
						scriptLastAttack.Move=true;
					}
					// Incremented once per accepted launch, whichever branch ran. Once it reaches
					// ExplosionMaxCount, clicks are ignored until a projectile decrements it.
					ExplosionCount++;
				}
			}
			else if(Input.touchCount>0){
				if(Input.GetTouch(0).phase==TouchPhase.Ended){
					if(GuiTexture.HitTest(Input.GetTouch(0).position)){
					}
				}
				
			}
			
		}
	}
	
	void OnGUI(){

	}
}
