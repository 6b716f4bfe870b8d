// The start: does the engine's part for the scripts.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using static UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager;

// Game's constructor already runs one zero-length frame, so the flags printed next are whatever
// the menu's start-up methods left.
var game = new Game();
Console.WriteLine($"Rate us: {game.menu.rateUs.activeSelf}, Continue: {game.menu.btnContinue.activeSelf}");
// Each argument is one of three things: an offset "x,y" to drag the stick by, "Finish", or a
// button name that reflection turns into a Btn method, so "Play" calls BtnPlay.
foreach (var arg in args)
{
    var xy = arg.Split(',');
    if (xy.Length == 2)
    {
        var touch = game.Drag(float.Parse(xy[0]), float.Parse(xy[1]));
        Console.WriteLine($"Horizontal {GetAxis("Horizontal"):F2}, Vertical {GetAxis("Vertical"):F2}");
        // The stick is released only after the axes are printed, so the next argument starts from
        // a released stick.
        game.stick.OnPointerUp(touch);
        game.stick.OnEndDrag(touch);
    }
    else if (arg == "Finish")
        for (game.finish.Finish(); game.finish.IsInvoking(); Engine.RunFrame(1))
            Console.WriteLine($"{Time.time} s: flashlight on: {game.finish.fm.gameObject.activeSelf}");
    else
        typeof(MainMenuController).GetMethod("Btn" + arg).Invoke(game.menu, null);
}

// The objects as the scenes hold them; the stick is wired before it wakes.
public class Game
{
    /// <summary>
    /// The new object is active, so AddComponent sends Awake and OnEnable at once, before the
    /// constructor body sets the menu's fields. Only Start, sent by the frame at the end of the
    /// constructor, sees those fields.
    /// </summary>
    public MainMenuController menu = new GameObject().AddComponent<MainMenuController>();
    public IOStick stick;
    public FinishGame finish = new GameObject().AddComponent<FinishGame>();

    public Game()
    {
        menu.rateUs = new();
        menu.btnContinue = new();
        menu.playBtnText = new GameObject().AddComponent<Text>();
        menu.continueBtnText = new GameObject().AddComponent<Text>();
        var stickObject = new GameObject();
        // While the object is inactive, added components get no Awake or OnEnable. SetActive(true)
        // later sends both to each component in the order it was added, so NonDrawingGraphic gets
        // them before IOStick.
        stickObject.SetActive(false);
        stickObject.AddComponent<NonDrawingGraphic>();
        stick = stickObject.AddComponent<IOStick>();
        stick.stickTransform = new GameObject().AddComponent<RectTransform>();
        var stickBase = new GameObject().AddComponent<RectTransform>();
        stickBase.sizeDelta = new(100, 100);
        stick.stickBaseTransform = stickBase;
        stick.isAnalog = true;
        stickObject.SetActive(true);
        finish.gameObject.AddComponent<AudioSource>();
        finish.fm = new GameObject().AddComponent<FlashlightManager>();
        Application.bundleIdentifier = "com.cynevik.game";
        // GameObject.all is static, so this frame also updates the objects of every earlier Game,
        // not just this one.
        Engine.RunFrame(0);
    }

    // Presses the stick, then drags it by (x, y).
    public PointerEventData Drag(float x, float y)
    {
        // The press position and the current position start equal, so after the move the drag
        // offset is exactly (x, y).
        var touch = new PointerEventData { position = new(200, 200), pressPosition = new(200, 200) };
        stick.OnPointerDown(touch);
        stick.OnBeginDrag(touch);
        touch.position += new Vector2(x, y);
        stick.OnDrag(touch);
        return touch;
    }
}
