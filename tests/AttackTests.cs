/*
 * Xunit tests that set the static SettingsClass values, build the scene, click or touch screen
 * points and step frames, then check which attack objects spawn, where they start and explode,
 * which clip plays and how FireShtorm's ExplosionCount rises and falls. Xunit makes a new instance
 * for each test, so the constructor resets the shared settings every time. Parallel runs are off
 * because the settings and Scene are static. The helpers find objects by name, run a span of
 * frames and raycast a screen point to the world point an attack should reach.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Each test builds the start's scene and drives FireShtorm through the stand-in's frames.
public class AttackTests {
	/// <summary>
	/// Screen points in pixels; Hit turns them into the world point the attack aims at.
	/// </summary>
	static readonly Vector3 OnTarget=new Vector3(400,300,0), OnFloor=new Vector3(250,200,0);
	readonly FireShtorm fire;

	public AttackTests(){
		// Defaults every test starts from: fireball, at most three live attacks, effect size 1,
		// sound and smoke on, no touch hint. Tests change these before their first click.
		SettingsClass.AttackType=AttackType.FireBall;
		SettingsClass.ExplosionMaxCount=3;
		SettingsClass.ExplosionSize=1;
		SettingsClass.SoundOn=true;
		SettingsClass.SmokeOn=true;
		SettingsClass.IsTouch=false;
		fire=Program.BuildScene();
	}

	static void Run(float seconds){
		// The frame count is seconds divided by Time.deltaTime, rounded: 1.5 s at a 0.02 s step
		// gives 75 frames.
		for(int i=0;i<Math.Round(seconds/Time.deltaTime);i++) Scene.Frame();
	}
	static void Click(Vector3 screenPoint){
		// The frame after the click lets the scene act on it before the test looks for spawned
		// objects.
		Scene.Click(screenPoint);
		Scene.Frame();
	}
	static GameObject Find(string name){
		return Scene.Objects.Find(g=>g.name==name);
	}
	static int Count(string name){
		return Scene.Objects.FindAll(g=>g.name==name).Count;
	}
	static Vector3 Hit(Vector3 screenPoint){
		RaycastHit hit;
		// The return value of Raycast is ignored; on a miss the default hit gives the zero vector.
		Physics.Raycast(Camera.main.ScreenPointToRay(screenPoint),out hit);
		return hit.point;
	}
	static AudioSource Audio { get { return Camera.main.GetComponent<AudioSource>(); } }

	[Theory]
	[InlineData(AttackType.FireBall,"Meteor(Clone)","StartPossitionMeteor","RoketExplotion(Clone)","FireMedSide(Clone)","FireBall_explosion")]
	[InlineData(AttackType.Laser,"Laser(Clone)",null,"LightingExplotion(Clone)","FireMedSide(Clone)","explosion2")]
	[InlineData(AttackType.SnowBall,"SnowBall(Clone)","StartPossitionSnowBall","SnowBallExplosion(Clone)","FireMedSideSnow(Clone)","explosion2")]
	public void AttackFliesFromItsStartAndExplodesAtTheHit(AttackType type,string attack,string start,string effect,string fire2,string clip){
		SettingsClass.AttackType=type;
		Vector3 hit=Hit(OnFloor);
		Click(OnFloor);
		GameObject flying=Find(attack);
		// Laser has no start marker, so it is expected 10 units straight above the hit point.
		Vector3 from=start==null ? hit+Vector3.up*10 : Find(start).transform.position;
		Assert.True(flying.transform.position==from);
		Assert.Equal(1,fire.ExplosionCount);
		while(flying) Scene.Frame();
		Assert.True(Find(effect).transform.position==hit);
		// The lingering fire has to be parented to the floor.
		Assert.Same(fire.Floor.transform,Find(fire2).transform.parent);
		Assert.Equal(clip,Audio.clip.name);
		Assert.Equal(0,fire.ExplosionCount);
	}

	[Fact]
	public void LavaBombExplodesOnLandingAndPushesTheCrate(){
		SettingsClass.AttackType=AttackType.FireGround;
		Rigidbody crate=Find("Crate").rigidbody;
		Click(new Vector3(626,210,0));
		GameObject bomb=Find("FireGround(Clone)");
		Run(1.5f);
		Assert.False(bomb);
		Assert.NotNull(Find("ExplosionLava(Clone)"));
		Assert.True(crate.velocity.magnitude>1);
		Assert.Equal(0,fire.ExplosionCount);
	}

	[Fact]
	public void LavaBombCulledFarFromTheCameraReleasesItsSlot(){
		SettingsClass.AttackType=AttackType.FireGround;
		Click(OnFloor);
		GameObject bomb=Find("FireGround(Clone)");
		// Moved far along z, the bomb must be removed on the next frame without an explosion and
		// free its count slot.
		bomb.transform.position=new Vector3(0,10,600);
		Scene.Frame();
		Assert.False(bomb);
		Assert.Null(Find("ExplosionLava(Clone)"));
		Assert.Equal(0,fire.ExplosionCount);
	}

	[Fact]
	public void LastAttackFallsAndExplodesOnTheFirstContact(){
		SettingsClass.AttackType=AttackType.LastAttack;
		Vector3 hit=Hit(OnFloor);
		Click(OnFloor);
		GameObject lastAttack=Find("LastAttack(Clone)");
		Assert.True(Vector3.Distance(lastAttack.transform.position,hit+Vector3.up*20)<0.01f);
		while(Find("explosion 15(Clone)")==null) Scene.Frame();
		Assert.Equal("Car_explotion",Audio.clip.name);
		Assert.Equal(0,fire.ExplosionCount);
		// After the explosion the object stays about 2 s: still alive at 1.9 s and gone 0.1 s
		// later.
		Run(1.9f);
		Assert.True(lastAttack);
		Run(0.1f);
		Assert.False(lastAttack);
	}

	[Fact]
	public void LastAttackLandingOnAnotherDoesNotExplode(){
		SettingsClass.AttackType=AttackType.LastAttack;
		Click(OnFloor);
		Run(1);
		Click(OnFloor);
		Run(2.5f);
		// The second drop lands on the first and adds no explosion, but it holds one count slot
		// until the next 1.5 s have passed.
		Assert.Equal(1,Count("explosion 15(Clone)"));
		Assert.Equal(1,fire.ExplosionCount);
		Run(1.5f);
		Assert.Equal(0,fire.ExplosionCount);
	}

	[Fact]
	public void LauncherAimsAndFiresTheRocketAtTheHit(){
		SettingsClass.AttackType=AttackType.Airplane;
		// A second in this mode lets the RPG appear, parented to the camera.
		Run(1);
		GameObject rpg=Find("RPG(Clone)");
		GameObject roket=Find("Roket");
		Assert.Same(Camera.main.transform,rpg.transform.parent);
		Vector3 hit=Hit(OnTarget);
		Click(OnTarget);
		Run(1);
		Assert.False(roket);
		Assert.True(Vector3.Distance(Find("RoketExplotion(Clone)").transform.position,hit)<0.5f);
		Assert.Equal("Car_explotion",Audio.clip.name);
		Assert.Equal(0,fire.ExplosionCount);
		Run(1);
		// After firing, the old launcher is destroyed and a new RPG(Clone) takes its place.
		Assert.False(rpg);
		Assert.NotNull(Find("RPG(Clone)"));
	}

	[Fact]
	public void NoMoreThanExplosionMaxCountAttacksAreLive(){
		SettingsClass.ExplosionMaxCount=2;
		Click(OnFloor);
		Run(0.5f);
		Click(OnFloor);
		// With two attacks live, this third click launches nothing.
		Click(OnFloor);
		Assert.Equal(2,Count("Meteor(Clone)"));
		while(fire.ExplosionCount==2) Scene.Frame();
		Click(OnFloor);
		// Once a slot frees, a new meteor launches, so the count is two again.
		Assert.Equal(2,Count("Meteor(Clone)"));
	}

	[Theory]
	[InlineData("Target",true,740,60,0)]
	[InlineData("Target",true,400,300,1)]
	[InlineData("PhotoButton",false,400,300,0)]
	[InlineData("SigInButton",false,400,300,0)]
	public void InputLaunchesOnlyOffTheButtons(string target,bool touch,float x,float y,int launched){
		// Renaming the object under the point makes it a button; hits on PhotoButton or
		// SigInButton launch nothing.
		Find("Target").name=target;
		if(touch) Scene.Touch(new Vector2(x,y),TouchPhase.Ended);
		else Scene.Click(new Vector3(x,y,0));
		Scene.Frame();
		Assert.Equal(launched,Count("Meteor(Clone)"));
		Assert.Equal(launched,fire.ExplosionCount);
	}

	[Fact]
	public void TouchHintShowsAtStartAndHidesAtTheFirstAttack(){
		SettingsClass.IsTouch=true;
		Scene.Frame();
		Assert.True(fire.GuiTextureTouch.enabled && fire.GuiTextureScreen.enabled);
		Click(OnFloor);
		Assert.False(fire.GuiTextureTouch.enabled || fire.GuiTextureScreen.enabled);
		Assert.False(SettingsClass.IsTouch);
	}

	[Fact]
	public void SettingsTurnOffSoundAndSmokeAndScaleTheEffects(){
		SettingsClass.AttackType=AttackType.Laser;
		SettingsClass.SoundOn=false;
		SettingsClass.SmokeOn=false;
		SettingsClass.ExplosionSize=2;
		Click(OnFloor);
		Run(1);
		Assert.NotNull(Find("LightingExplotion(Clone)"));
		Assert.Null(Audio.clip);
		Assert.False(Audio.isPlaying);
		Assert.Null(Find("Thick Smoke(Clone)"));
		// With size 2 the test expects a local scale of 3 on each axis.
		Assert.True(Find("LightingExplotion(Clone)").transform.localScale==Vector3.one*3);
	}

	[Fact]
	public void ReloadPossitionBringsAnAttackBackAlive(){
		SettingsClass.AttackType=AttackType.LastAttack;
		Vector3 hit=Hit(OnFloor);
		Click(OnFloor);
		Scene.Frame();
		GameObject lastAttack=Find("LastAttack(Clone)");
		LastAttack script=lastAttack.GetComponent<LastAttack>();
		while(!script.IsDead) Scene.Frame();
		// Hiding the renderer first shows that ReloadPossition turns it back on.
		lastAttack.renderer.enabled=false;
		script.ReloadPossition();
		Assert.True(lastAttack.transform.position==script.StartPosition && Vector3.Distance(script.StartPosition,hit+Vector3.up*20)<0.01f);
		Assert.True(lastAttack.renderer.enabled);
		Assert.False(script.IsDead);
	}
}
