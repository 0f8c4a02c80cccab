// Plays the Unity engine's part for one scene: builds it, starts its scripts, runs frames and sends the presses and calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Prime31;

// Invariant culture makes the 0.## formats in V and Q print a dot as decimal separator on any
// machine, and lets int.Parse read args[0] the same way.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// args[0] must hold a whole number: with no argument this throws IndexOutOfRangeException, and
// with a non-numeric one it throws FormatException.
PlayerPrefs.SetInt("gems", int.Parse(args[0]));	//as the device holds it
// Every made object goes here in creation order, and the start-up loops and Frames send their
// messages in that order.
var scene = new List<GameObject>();
// A null parent leaves the object at the root, since SetParent receives null; otherwise it becomes
// the parent's last child.
GameObject Make(string name, GameObject parent = null) {
	var made = new GameObject(name);
	made.transform.SetParent(parent?.transform);
	scene.Add(made);
	return made;
}
// Each frame sends Update to every scene object. With deltaTime fixed at 1/30, Frames(30) stands
// for one second.
void Frames(int count) { for (int i = 0; i < count; i++) foreach (GameObject sceneObject in scene) sceneObject.SendMessage("Update"); }
// Each list holds five entries: the best word, the score word and the three tutorial lines.
List<string> Words(string text) => text.Split('|').ToList();
// Prints at most two decimals and drops trailing zeros, e.g. 0.70710677 prints as 0.71 and 1
// prints as 1.
string V(Vector3 v) => $"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})";
string Q(Quaternion q) => $"({q.x:0.##}, {q.y:0.##}, {q.z:0.##}, {q.w:0.##})";

var manager = Make("Manager");
var audio = manager.AddComponent<AudioSource>();
// Six clips, sound0 to sound5: the tests expect each button press to play sound5, so index 5 must
// exist.
manager.AddComponent<Sounds>().sounds = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "sound" + i }).ToList();
manager.AddComponent<AdsManager>().publicKey = "store-public-key";
manager.AddComponent<GoogleIABEventListener>();
var l = manager.AddComponent<Localizations>();
// Six texts for five words: the tests expect best and best1 to show the same first word.
var texts = Enumerable.Range(0, 6).Select(i => Make("Text" + i).AddComponent<Text>()).ToArray();
(l.best, l.best1, l.score, l.tutorial1, l.tutorial2, l.tutorial3) = (texts[0], texts[1], texts[2], texts[3], texts[4], texts[5]);
(l.fontChinese, l.fontOthers) = (new Font { name = "Chinese" }, new Font { name = "Others" });
l.english = Words("Best|Score|Tap to jump|Grab gems|Don't fall");
l.french = Words("Meilleur|Score|Touchez pour sauter|Prenez les gemmes|Ne tombez pas");
l.chinese = Words("最佳|得分|点击跳跃|收集宝石|别掉下去");
l.portuguese = Words("Melhor|Pontuação|Toque para saltar|Apanhe gemas|Não caia");
l.BrazilianPortuguese = Words("Melhor|Pontos|Toque para pular|Pegue gemas|Não caia");
l.lithuanian = Words("Geriausias|Taškai|Bakstelk ir šok|Rink brangakmenius|Nenukrisk");
l.russian = Words("Лучший|Счёт|Нажми для прыжка|Собирай камни|Не упади");

var counter = Make("GemsCounter");
// The Animator sits on the parent of Gems, as in the test, which expects its state to be
// ui_gems_add after updateGemsWitAnimation.
var animator = counter.AddComponent<Animator>();
var gems = Make("Gems", counter);
var digits = Make("Digits", gems);
// Reversed so that images[0] is the last child, Digit4. Show joins the enabled images in this
// order, and the tests read that as the number with its leading digit first.
var images = Enumerable.Range(0, 5).Select(i => Make("Digit" + i, digits).AddComponent<Image>()).Reverse().ToArray();
// Sprites are named 0 to 9, so each shown sprite name reads as its digit.
gems.AddComponent<GemsUpdate>().scoreNumbers = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToList();
var highLights = Make("HighLights");
highLights.AddComponent<HighLightsControl>().speed = 5F;
var sides = new[] { Make("Left", highLights), Make("Right", highLights) }.Select(side => side.AddComponent<MeshRenderer>()).ToArray();
// Both sides start hidden, with z scale 0.
foreach (MeshRenderer side in sides) (side.enabled, side.transform.localScale) = (false, new Vector3(1F, 1F, 0F));
var gem = Make("Gem").AddComponent<GemRotation>();
(gem.speedX, gem.speedY, gem.speedZ) = (30F, 60F, 90F);
var target = Make("Target");
target.AddComponent<TargetPoint>();
// Starts at Euler(0, 45, 0), about (0, 0.38, 0, 0.92). The tests expect TargetPoint's Update to
// return it to (0, 0, 0, 1).
target.transform.rotation = Quaternion.Euler(0F, 45F, 0F);
var buy = Make("BuyButton");
// The Button comes first; the tests show a press scaling to 1.1 only while this Button is
// interactable.
buy.AddComponent<Button>();
var buyInApp = buy.AddComponent<BuyInApp>();
var restore = Make("RestoreButton");
restore.AddComponent<Button>();
var restoreInApps = restore.AddComponent<restoreInApps>();

void Show(string step) {
	Console.WriteLine(step);
	Console.WriteLine($"  gems: {string.Join(" ", images.Where(image => image.enabled).Select(image => image.sprite.name))}; animator: {animator.state}; highlights: {string.Join(" ", sides.Select(side => V(side.transform.localScale) + (side.enabled ? " shown" : " hidden")))}");
	Console.WriteLine($"  gem: {Q(gem.transform.rotation)}; target: {Q(target.transform.rotation)}; sounds: {string.Join(" ", audio.played.Select(clip => clip.name))}");
	// skus stays null until the store's inventory arrives, so ?? prints an empty list instead.
	Console.WriteLine($"  ads: {PlayerPrefs.GetInt("ads")}; lang: {PlayerPrefs.GetInt("lang")}; banner hidden: {Heyzap.HZBannerAd.hidden}; skus: {string.Join(" ", AdsManager.skus?.Select(sku => sku.productId) ?? new string[0])}; analytics: {string.Join(" / ", FlurryAnalytics.logged)}");
}
// Down, click, then up, as in a real tap. The scale printed after down is where the press effect
// shows.
void Press<T>(T button, Action click) where T : Component, IPointerDownHandler, IPointerUpHandler {
	button.OnPointerDown(new PointerEventData());
	Console.WriteLine($"Pointer down on {button.gameObject.name}: scale {V(button.transform.localScale)}");
	click();
	button.OnPointerUp(new PointerEventData());
	Show($"Click and pointer up on {button.gameObject.name}: scale {V(button.transform.localScale)}");
}

Time.deltaTime = 1F / 30F;
// Subscribed before Start. GoogleIAB.paid stays empty here, so the buy press ends in the stub's
// "Not paid" failure, and this line prints it.
GoogleIABManager.purchaseFailedEvent += (error, response) => Console.WriteLine($"  billing answered: {error}");
foreach (GameObject sceneObject in scene) {
	sceneObject.SendMessage("Awake");
	sceneObject.SendMessage("OnEnable");
}
foreach (GameObject sceneObject in scene) sceneObject.SendMessage("Start");
Show($"Scene loaded; texts: {string.Join(" | ", texts.Select(text => $"{text.text} [{text.font.name}]"))}");
Frames(30);
Show("30 frames");
Press(buyInApp, () => buyInApp.buyInApp("com.telbetor.adventurecube.noads"));	//the click as bound in the scene
Press(restoreInApps, restoreInApps.restore);
GemsUpdate.Instance.updateGemsWitAnimation();
Show("Gems added with animation");
HighLightsControl.Instance.turnLeftOn();
HighLightsControl.Instance.turnRightOn();
Frames(5);
Show("Both highlights on, 5 frames");
// disappear is static and stays true for the rest of the run.
HighLightsControl.disappear = true;
Frames(60);
Show("Highlights disappear, 60 frames");
HighLightsControl.Instance.turnLeftOff();
Show("Left highlight off");
// The tests expect the next Update to zero the x scale of both highlights.
Refs.gameOver = true;
Frames(1);
Show("Game over, 1 frame");
// Unqualified, TelbetorPromo names the game's class; the next line reads the Java-side stub's
// flag, which loadPromo sets.
TelbetorPromo.RequestTelbetorPromo();
Console.WriteLine($"Promotion asked for: {com.telbetor.adventurecube.promotion.TelbetorPromo.asked}");
