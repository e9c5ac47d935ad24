// The start: plays the engine's part for the home screen. Each line of input is one click,
// "Class.member [value]" or "Object on|off"; after it, one second of frames runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;

// Every object made here is kept by its name, so a click can switch it on or off and its
// components can be found. A second object with the same name replaces the first in this map.
var objects = new Dictionary<string, GameObject>();
GameObject Make(string name, float y = 0)
{
    var gameObject = objects[name] = new GameObject(name);
    gameObject.transform.position = new Vector3(0, y, 0);
    return gameObject;
}

// FB.Init reads FB_APP_ID. It must come before any invite, since AppInvite only logs an error
// until it has run.
FB.Init();
Make("Home").AddComponent<ButtonHomeController>();
var gold = Make("Gold");
var text = gold.AddComponent<TextMesh>();
gold.AddComponent<RollNumber>();
gold.AddComponent<GoldInapp>().txtMesh = text;
// The dialog starts at y 10, off its shown place. The screen line prints this y after each click.
var dialog = Make("DialogInapp", 10);
dialog.AddComponent<DialogInapp>();
var items = Make("DialogItem").AddComponent<DialogItemManager>();
SpriteRenderer Item(string name)
{
    var item = Make(name);
    return item.AddComponent<SpriteRenderer>();
}
var sprites = new[] { Item("life"), Item("powerUp"), Item("superPower") };
(items.life, items.powerUp, items.superPower) = (sprites[0].gameObject, sprites[1].gameObject, sprites[2].gameObject);
var inApp = Make("InApp").AddComponent<InAppManager>();
// AddComponent has already sent Awake and OnEnable. The list is set before the first frame sends
// Start.
inApp.skuListAndroid = new List<string> { "gold_pack", "remove_ads" };

void Frames(float seconds, object result = null)
{
    Engine.Run(seconds);
    if (result != null) Console.WriteLine(result);
    Console.WriteLine($"screen: gold {text.text} | dialog y {dialog.transform.position.y} | "
        + string.Join(" ", sprites.Select(s => s.gameObject.name + " " + s.color.a)));
}

// An array field or parameter gets the text split at commas. Any other type is converted: "500"
// for an int gives 500.
object Value(string value, Type type) => type.IsArray ? value.Split(',') : Convert.ChangeType(value, type);

// One frame runs before any input, so every component gets Start and the first screen line is
// printed.
Frames(Time.deltaTime);
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    var value = words.Length > 1 ? words[1] : null;
    // The added dot makes name[1] exist even without one: "Home" gives "Home" and "", and
    // "GoldInapp.UpdateGold" gives "GoldInapp" and "UpdateGold".
    var name = (words[0] + ".").Split('.');
    var type = typeof(GoldInapp).Assembly.GetType(name[0]);
    // Overloads whose first parameter is a string sort first, because false orders before true. A
    // method with no parameters sorts after them.
    var method = type?.GetMethods().Where(m => m.Name == name[1])
        .OrderBy(m => m.GetParameters().FirstOrDefault()?.ParameterType != typeof(string)).FirstOrDefault();
    var field = type?.GetField(name[1]);
    // The instance is the first component of that type on any object made here. Failing that, it
    // is the static Instance property that Singleton and SingletonGame declare.
    object instance = type == null ? null : objects.Values.Select(o => (object)o.GetComponent(type)).FirstOrDefault(c => c != null)
        ?? type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null);
    object result = null;
    // "on" or "off" after an object's name switches that object. Any other word goes on to a
    // method or field.
    if (objects.TryGetValue(words[0], out var target) && (value == "on" || value == "off"))
    {
        target.SetActive(value == "on");
    }
    else if (method != null)
    {
        // Only the first parameter takes the typed value. The others get their defaults, or null.
        var arguments = method.GetParameters().Select((p, i) => i == 0 && value != null ? Value(value, p.ParameterType)
            : p.HasDefaultValue ? p.DefaultValue : null).ToArray();
        result = method.Invoke(method.IsStatic ? null : instance, arguments);
    }
    else if (field != null)
    {
        field.SetValue(field.IsStatic ? null : instance, Value(value, field.FieldType));
    }
    else
    {
        Console.WriteLine("nothing on the screen answers to " + words[0]);
        // A click that matches nothing runs no frames.
        continue;
    }
    Frames(1, result);
}
