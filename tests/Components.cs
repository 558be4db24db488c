/*
 * Tests single components and the ad calls on the engine without scenes: each test builds objects
 * by hand or loads a prefab, moves the clock with Engine.Run or Engine.Frame, and then checks
 * positions, anchors, membership in Engine.objects or the log. Since every frame lasts 0.02 s, the
 * times and ranges here are chosen to fall on whole frames.
 */
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
	[Fact]
	public void Each_manager_shows_ads_through_the_plugin_made_from_its_own_keys()
	{
		Open();
		Home.ShowBannerAdvertisement();
		Home.ShowInterstitial();
		Tap("Play");
		Game.ShowBannerAdvertisement();
		Tap("Home", "Fight");
		Fight.ShowInterstitial();

		Assert.Contains("AdMobPlugin.ShowBanner ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY", log.ToString());
		Assert.Contains("AdMobPlugin.ShowInterstitial ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", log.ToString());
		Assert.Contains("AdMobPlugin.ShowBanner ca-app-pub-0000000000000000/0000000001", log.ToString());
		Assert.Contains("AdMobPlugin.ShowInterstitial ca-app-pub-0000000000000000/0000000000", log.ToString());
	}

	[Fact]
	public void DestroyGameObject_removes_its_object_time_seconds_after_Start()
	{
		GameObject g = new GameObject("g");
		g.AddComponent<DestroyGameObject>().time = 0.5f;
		// Start runs in the first frame, at 0.02 s, so the object goes at 0.52 s: it is still
		// listed after 0.46 s and gone after the third frame of the second Run.
		Engine.Run(0.46f);
		Assert.Contains(g, Engine.objects);
		Engine.Run(0.06f);
		Assert.DoesNotContain(g, Engine.objects);
	}

	[Fact]
	public void DiemEffect_floats_the_score_up_then_removes_it()
	{
		// The prefab is loaded as an asset that stays out of Engine.objects, and Instantiate makes
		// a live copy that is woken in the next frame.
		GameObject diem = (GameObject)Object.Instantiate(Resources.Load("Prefabs/diem", typeof(GameObject)), Vector3.zero, Quaternion.identity);
		Engine.Run(0.4f);
		Assert.InRange(diem.transform.position.y, 0.08f, 0.12f);
		Engine.Run(0.38f);
		Assert.InRange(diem.transform.position.y, 0.19f, 0.2f);
		Engine.Run(0.04f);
		Assert.DoesNotContain(diem, Engine.objects);
	}

	[Fact]
	public void DiChuyenDia_slides_the_bowl_in_shakes_it_raises_Daxong_and_slides_it_out()
	{
		GameObject parent = new GameObject("parent");
		UIAnchor parentAnchor = parent.AddComponent<UIAnchor>();
		GameObject dia = new GameObject("dia");
		dia.transform.parent = parent.transform;
		UIAnchor anchor = dia.AddComponent<UIAnchor>();
		anchor.relativeOffset = new Vector2(0.1f, 0.05f);
		UI2DSprite sprite = dia.AddComponent<UI2DSprite>();
		DiChuyenDia diChuyen = dia.AddComponent<DiChuyenDia>();
		object done = null;
		diChuyen.Daxong += o => done = o;
		// One frame wakes the components, so Start has run before Updia is called.
		Engine.Frame();

		diChuyen.Updia();
		Assert.Equal((-0.8f, -0.07f, true), (anchor.relativeOffset.x, anchor.relativeOffset.y, sprite.enabled));
		bool anchorsOff = false;
		// The cap of 100 frames (2 s) ends the loop even if Daxong is never raised.
		for (int i = 0; i < 100 && done == null; i++)
		{
			Engine.Frame();
			anchorsOff |= !anchor.enabled;
		}
		Assert.Equal("daxong", done);
		// The anchor must have been off for at least one frame during the move and be back on at
		// the end.
		Assert.True(anchorsOff && anchor.enabled);
		Assert.Equal((0.1f, 0.05f, 0f, 0f), (anchor.relativeOffset.x, anchor.relativeOffset.y, parentAnchor.relativeOffset.x, parentAnchor.relativeOffset.y));

		diChuyen.Modia();
		Engine.Run(0.4f);
		Assert.True(anchor.relativeOffset.x < 0 && sprite.enabled);
		Engine.Run(1);
		// After a further second the bowl is back at its first offset and its sprite is hidden.
		Assert.Equal((0.1f, 0.05f, false), (anchor.relativeOffset.x, anchor.relativeOffset.y, sprite.enabled));
	}
}
