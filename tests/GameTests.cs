/*
 * Tests the game's scripts against the engine and plug-in stubs. Each test builds its own objects
 * and sends Awake, OnEnable and Start through Load, as the engine would. It then drives Update,
 * presses or store events, and checks scales, rotations, texts, saved prefs and recorded logs. The
 * constructor clears the statics that PlayerPrefs, the plug-in stubs and Refs share. Parallel runs
 * are turned off because tests share these statics.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Prime31;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	const string NoAds = "com.telbetor.adventurecube.noads";

	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every test.
	/// </summary>
	public GameTests() {
		PlayerPrefs.DeleteAll();
		FlurryAnalytics.logged.Clear();
		GoogleIAB.paid.Clear();
		GoogleIAB.owned.Clear();
		Heyzap.HZBannerAd.hidden = false;
		Refs.gameOver = false;
		// Half a second a frame keeps the numbers simple, e.g. 180°/s turns 90° in one Update.
		Time.deltaTime = 0.5F;
	}

	static GameObject Load(GameObject sceneObject) {
		sceneObject.SendMessage("Awake");
		sceneObject.SendMessage("OnEnable");
		sceneObject.SendMessage("Start");
		return sceneObject;
	}

	/// <summary>
	/// Each call appends a child, so child order follows call order.
	/// </summary>
	static GameObject Child(GameObject parent) {
		var child = new GameObject("Child");
		child.transform.SetParent(parent.transform);
		return child;
	}

	[Theory]
	[InlineData(10000, "10000")]
	[InlineData(100000, "99999")]
	public void GemsUpdateShowsSavedGemsAsDigitsAndAnimatesAdding(int gems, string shown) {
		PlayerPrefs.SetInt("gems", gems);
		var counter = new GameObject("Counter");
		var animator = counter.AddComponent<Animator>();
		var gemsObject = Child(counter);
		var digits = Child(gemsObject);
		// Reversed so that images[0] is the last child; the expected strings put the leading digit
		// first.
		var images = Enumerable.Range(0, 5).Select(i => Child(digits).AddComponent<Image>()).Reverse().ToArray();
		gemsObject.AddComponent<GemsUpdate>().scoreNumbers = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToList();
		Load(gemsObject);
		GemsUpdate.Instance.updateGemsWitAnimation();
		Assert.Equal(shown, string.Concat(images.Where(image => image.enabled).Select(image => image.sprite.name)));
		Assert.Equal("ui_gems_add", animator.state);
	}

	[Fact]
	public void GemRotationTurnsBySpeedsTimesDeltaTime() {
		var gem = new GameObject("Gem");
		gem.AddComponent<GemRotation>().speedY = 180F;
		// Rotation is set to identity after Load, so anything Start did to it does not count.
		Load(gem).transform.rotation = Quaternion.identity;
		gem.SendMessage("Update");
		// 180 × 0.5 = 90° about y; the half-angle of 45° gives sin = cos = √0.5 ≈ 0.7071 for y and
		// w, checked to four decimals.
		Assert.Equal(Math.Sqrt(0.5), gem.transform.rotation.y, 4);
		Assert.Equal(Math.Sqrt(0.5), gem.transform.rotation.w, 4);
	}

	[Fact]
	public void TargetPointResetsRotationEachFrame() {
		var target = new GameObject("Target");
		target.AddComponent<TargetPoint>();
		// Euler(10, 20, 30) has w below 1, so w exactly 1 after one Update means the rotation was
		// reset.
		target.transform.rotation = Quaternion.Euler(10F, 20F, 30F);
		target.SendMessage("Update");
		Assert.Equal(1F, target.transform.rotation.w);
	}

	[Fact]
	public void HighLightGrowsWhenOnShrinksOnDisappearHidesWhenOffAndGameOverZeroesBoth() {
		var highLights = new GameObject("HighLights");
		highLights.AddComponent<HighLightsControl>().speed = 1F;
		var sides = new[] { Child(highLights).transform, Child(highLights).transform };
		foreach (Transform side in sides) {
			// Hidden with z scale 0, as in the scene.
			side.gameObject.AddComponent<MeshRenderer>().enabled = false;
			side.localScale = new Vector3(1F, 1F, 0F);
		}
		Load(highLights);
		HighLightsControl.Instance.turnLeftOn();
		highLights.SendMessage("Update");
		// Speed 1 with deltaTime 0.5: one Update takes the left side, which was turned on, to z
		// 0.5, while the right side stays at 0.
		Assert.Equal(new[] { 0.5F, 0F }, sides.Select(side => side.localScale.z));
		HighLightsControl.disappear = true;
		// Five frames with disappear set must bring the left side's x scale to 0.
		for (int i = 0; i < 5; i++) highLights.SendMessage("Update");
		Assert.Equal(0F, sides[0].localScale.x);
		HighLightsControl.Instance.turnLeftOff();
		Assert.False(sides[0].GetComponent<MeshRenderer>().enabled);
		HighLightsControl.Instance.turnRightOn();
		highLights.SendMessage("Update");
		Refs.gameOver = true;
		highLights.SendMessage("Update");
		Assert.All(sides, side => Assert.Equal(0F, side.localScale.x));
	}

	/// <summary>
	/// The index follows the language, except for Portuguese, where the country picks 3 or 4. An
	/// unlisted language such as de falls back to 0.
	/// </summary>
	[Theory]
	[InlineData("en_US.UTF-8", 0)]
	[InlineData("fr_FR.UTF-8", 1)]
	[InlineData("zh_CN.UTF-8", 2)]
	[InlineData("pt_PT.UTF-8", 3)]
	[InlineData("pt_BR.UTF-8", 4)]
	[InlineData("lt_LT.UTF-8", 5)]
	[InlineData("ru_RU.UTF-8", 6)]
	[InlineData("de_DE.UTF-8", 0)]
	public void LocalizationsTakesTheDeviceLanguage(string device, int lang) {
		// The Locale stub reads LANG each time, so the process variable set here is what
		// Localizations sees as the device language.
		Environment.SetEnvironmentVariable("LANG", device);
		var l = new GameObject("Manager").AddComponent<Localizations>();
		var texts = Enumerable.Range(0, 6).Select(i => new GameObject("Text").AddComponent<Text>()).ToArray();
		(l.best, l.best1, l.score, l.tutorial1, l.tutorial2, l.tutorial3) = (texts[0], texts[1], texts[2], texts[3], texts[4], texts[5]);
		(l.fontChinese, l.fontOthers) = (new Font { name = "Chinese" }, new Font { name = "Others" });
		// Each list's words end in its index, so the text shown tells which list was picked, e.g.
		// fr_FR gives best1.
		var words = Enumerable.Range(0, 7).Select(i => new[] { "best", "score", "t1", "t2", "t3" }.Select(word => word + i).ToList()).ToArray();
		(l.english, l.french, l.chinese, l.portuguese, l.BrazilianPortuguese, l.lithuanian, l.russian) = (words[0], words[1], words[2], words[3], words[4], words[5], words[6]);
		Load(l.gameObject);
		Assert.Equal(new[] { "best", "best", "score", "t1", "t2", "t3" }.Select(word => word + lang), texts.Select(text => text.text));
		Assert.All(texts, text => Assert.Equal(lang == 2 ? "Chinese" : "Others", text.font.name));
		// The chosen index is also saved as the lang pref.
		Assert.Equal(lang, PlayerPrefs.GetInt("lang"));
	}

	/// <summary>
	/// Load runs Sounds.Awake, which sets Sounds.Instance; the button tests need it to play a
	/// sound.
	/// </summary>
	static AudioSource Sounds() {
		var manager = new GameObject("Manager");
		var audio = manager.AddComponent<AudioSource>();
		manager.AddComponent<Sounds>().sounds = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "sound" + i }).ToList();
		Load(manager);
		return audio;
	}

	/// <summary>
	/// The Button is added first. The script scales to 1.1 on pointer down only when the Button is
	/// interactable, and returns to 1 on pointer up.
	/// </summary>
	static T Press<T>(bool interactable) where T : Component, IPointerDownHandler, IPointerUpHandler, new() {
		var button = new GameObject("Button");
		button.AddComponent<Button>().interactable = interactable;
		T script = button.AddComponent<T>();
		script.OnPointerDown(new PointerEventData());
		Assert.Equal(interactable ? 1.1F : 1F, script.transform.localScale.x);
		script.OnPointerUp(new PointerEventData());
		Assert.Equal(1F, script.transform.localScale.x);
		return script;
	}

	[Fact]
	public void BuyInAppScalesWhenPressedAndAsksBillingForTheProduct() {
		var audio = Sounds();
		// With NoAds in paid, the stub's purchaseProduct adds it to owned, so owned shows that
		// billing was asked for this sku.
		GoogleIAB.paid.Add(NoAds);
		Press<BuyInApp>(true).buyInApp(NoAds);
		Assert.Equal("sound5", audio.played.Single().name);
		// The dictionary joins as [key, value], so the logged parameters are key Button with value
		// In-app buy: plus the sku.
		Assert.Equal("Button pressed [Button, In-app buy:" + NoAds + "]", FlurryAnalytics.logged.Single());
		Assert.Contains(NoAds, GoogleIAB.owned);
	}

	[Fact]
	public void RestoreInAppsScalesWhenPressedAndLogsRestore() {
		var audio = Sounds();
		Press<restoreInApps>(true).restore();
		Assert.Equal("sound5", audio.played.Single().name);
		Assert.Equal("Button pressed [Button, Restore purchases]", FlurryAnalytics.logged.Single());
	}

	[Fact]
	public void ButtonThatIsNotInteractableDoesNotScale() {
		// A non-interactable press neither scales nor needs the Sounds object.
		Press<BuyInApp>(false);
		Press<restoreInApps>(false);
	}

	[Theory]
	[InlineData(true, true, false, 1)]
	[InlineData(false, true, false, 0)]
	[InlineData(true, false, false, 0)]
	[InlineData(false, true, true, 1)]
	public void BillingStartedByAdsManagerRemovesAdsOnlyForAHeardPaidOrOwnedNoAds(bool paid, bool listening, bool owned, int ads) {
		// Added before Load so that the inventory queried during start-up reports NoAds as already
		// bought.
		if (owned) GoogleIAB.owned.Add(NoAds);
		var manager = new GameObject("Manager");
		manager.AddComponent<AdsManager>();
		manager.AddComponent<GoogleIABEventListener>();
		Load(manager);
		// Sent before the purchase so the listener misses its event.
		if (!listening) manager.SendMessage("OnDisable");
		if (paid) GoogleIAB.paid.Add(NoAds);
		// The owned case skips buying, and otherwise paid decides success or failure.
		if (!owned) GoogleIAB.purchaseProduct(NoAds);
		// Sent again so this listener stops hearing the static billing events, which outlive the
		// test.
		manager.SendMessage("OnDisable");
		Assert.Equal(NoAds, AdsManager.skus.Single().productId);
		Assert.Equal(ads, PlayerPrefs.GetInt("ads"));
		Assert.Equal(ads == 1, Heyzap.HZBannerAd.hidden);
		// The success log comes only from a heard purchase, not from an owned item found in the
		// inventory.
		Assert.Equal(ads == 1 && !owned, FlurryAnalytics.logged.Contains("In-app successful [In-app, No ads]"));
	}

	[Fact]
	public void RequestTelbetorPromoAsksThePluginForAPromotion() {
		TelbetorPromo.RequestTelbetorPromo();
		Assert.True(com.telbetor.adventurecube.promotion.TelbetorPromo.asked);
	}
}
