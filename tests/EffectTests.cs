/*
 * Checks effect and helper components on their own. Most are built on bare objects with Make
 * inside an already loaded scene; the scene clock is then advanced with Do waits, and the objects'
 * state is read. A destroyed object tests false, while a deactivated one still tests true with
 * activeSelf false, and the assertions tell the two apart.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EffectTests : Play
{
	/// <summary>
	/// Creates a named object that carries only the requested component, and returns that
	/// component.
	/// </summary>
	static T Make<T>(string name) where T : Component => new GameObject(name, typeof(T)).GetComponent<T>();

	[Fact]
	public void EffectsEndThemselves()
	{
		// In the Juggle level, a drawn line and the ball touching rubber(Clone) produce the
		// colrope(Clone) effect.
		Level("Juggle");
		Draw(640, 360, 740, 360);
		Do("hit Ball | rubber(Clone)");
		var effect = Find("colrope(Clone)");
		var parent = Make<CFX_AutodestructWhenNoChildren>("parent");
		var child = new GameObject("child");
		child.transform.parent = parent.transform;
		var me = Make<destroyme>("me");
		var self = Make<DestroySelf>("self");
		var brick = Make<BrickScript>("brick");
		brick.PlnetParticle = new GameObject("planet particle");
		// BrickWait, started by hand, has destroyed PlnetParticle within 0.2 s.
		brick.StartCoroutine(brick.BrickWait());
		Do("wait 0.2");
		Assert.False(brick.PlnetParticle);
		Assert.True(parent && effect && self.gameObject.activeSelf);
		// Once its only child is destroyed, the parent removes itself within 0.4 s; by then the
		// DestroySelf object is only deactivated.
		Object.Destroy(child);
		Do("wait 0.4");
		Assert.False(parent);
		Assert.False(self.gameObject.activeSelf);
		Assert.True(self);
		// The rope effect is gone by 1.6 s, while destroyme keeps its object until some time
		// between 1.6 and 4.1 s.
		Do("wait 1");
		Assert.False(effect);
		Assert.True(me);
		Do("wait 2.5");
		Assert.False(me);
	}

	[Fact]
	public void AnEffectThatOnlyDeactivatesStartsOverWhenEnabled()
	{
		Host.Start("GameOverscene");
		var effect = Make<CFX_AutoDestructShuriken>("effect");
		// With OnlyDeactivate set, the object is switched off by 1.6 s instead of destroyed.
		// Reactivating it starts the count again, so it is still on 0.6 s later and off a second
		// after that.
		effect.OnlyDeactivate = true;
		Do("wait 1.6");
		Assert.False(effect.gameObject.activeSelf);
		Assert.True(effect);
		effect.gameObject.SetActive(true);
		Do("wait 0.6");
		Assert.True(effect.gameObject.activeSelf);
		Do("wait 1");
		Assert.False(effect.gameObject.activeSelf);
	}

	[Fact]
	public void DestroySelfTimeOutCanBeSetAndReset()
	{
		Host.Start("GameOverscene");
		var self = Make<DestroySelf>("self");
		// ResetTime at 0.8 s restarts the one-second timeout, so the object is still on at 1.6 s
		// and off by 1.9 s.
		self.SetTimeOut(1);
		Do("wait 0.8");
		self.ResetTime();
		Do("wait 0.8");
		Assert.True(self.gameObject.activeSelf);
		Do("wait 0.3");
		Assert.False(self.gameObject.activeSelf);
	}

	[Fact]
	public void EffectsMove()
	{
		Host.Start("GameOverscene");
		var camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.rotation = Quaternion.Euler(0, 30, 0);
		var spin = Make<CFX_AutoRotate>("spin");
		spin.rotation = new Vector3(0, 0, 90);
		var turn = Make<CFX_Demo_RandomDir>("turn");
		var fly = Make<CFX_Demo_RandomDirectionTranslate>("fly");
		fly.speed = 1;
		fly.gravity = true;
		var orbit = Make<CFX_Demo_RotateCamera>("orbit");
		orbit.rotationCenter = new GameObject("center").transform;
		orbit.transform.position = new Vector3(2, 0, 0);
		orbit.speed = 90;
		var board = Make<BillBoard>("board");
		// After one second: spin has turned 90° about z, so its x axis points up; turn keeps its
		// forward axis level; fly moves forward less than a unit and falls 9.81 under gravity;
		// orbit goes a quarter turn from (2, 0, 0) to (0, 0, -2); and board matches the tagged
		// camera's 30° turn.
		Do("wait 1");
		Assert.Equal(Vector3.up, spin.transform.rotation * Vector3.right);
		Assert.Equal(0, (turn.transform.rotation * Vector3.forward).y, 4);
		Assert.InRange(fly.transform.position.z, 0.001f, 1);
		Assert.Equal(-9.81f, fly.transform.position.y, 2);
		Assert.Equal(-2, orbit.transform.position.z, 3);
		Assert.Equal(0, orbit.transform.position.x, 3);
		Assert.Equal(camera.transform.rotation, board.transform.rotation);
	}

	[Fact]
	public void EffectsRestart()
	{
		Host.Start("GameOverscene");
		var root = new GameObject("root");
		var child = new GameObject("child");
		child.transform.parent = root.transform;
		// ActiveSelf switches inactive children back on when its object is reactivated.
		root.AddComponent<ActiveSelf>();
		child.SetActive(false);
		root.SetActive(false);
		root.SetActive(true);
		Assert.True(child.activeSelf);
		var fix = new GameObject("fix", typeof(ParticleSystem));
		var inner = new GameObject("inner", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		inner.transform.parent = fix.transform;
		Do("wait 1.2");
		// Added after 1.2 s, the component on the parent stops the inner system's emission at once
		// and turns it back on one step later, leaving the system alive.
		fix.AddComponent<CFX_ShurikenThreadFix>();
		Assert.False(inner.enableEmission);
		Do("wait 0.02");
		Assert.True(inner.enableEmission);
		Assert.True(inner.IsAlive(false));
	}

	[Fact]
	public void TheMenuCharacterQueuesItsClipsAndTheGuiStyleFindsItsFont()
	{
		Host.Start("GameOverscene");
		var character = Get<Animation>("character");
		var playing = new List<string>();
		var clips = new[] { "Idel animation", "fart animation", "happy animation", "animation round" };
		Do("wait 0.5");
		// Starting half a second in, each second plays the next clip of the list; Array.Find takes
		// the first listed clip that is playing.
		for (int i = 0; i < 4; i++, Do("wait 1")) playing.Add(System.Array.Find(clips, character.IsPlaying));
		Assert.Equal(clips, playing);
		Make<DrawGUI>("gui");
		// Adding DrawGUI must print no exception, and its font must load from Resources.
		Assert.DoesNotContain("Exception", Do("wait 0.05"));
		Assert.NotNull(Resources.Load("ufonts.com_arial-black-bold", typeof(Font)));
	}
}
