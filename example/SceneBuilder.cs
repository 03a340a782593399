// Builds scene objects in code as a scene load does: a component's empty public fields are wired, on
// an inactive object, with the shared objects that fit or with fresh child objects, then the object
// is activated. Shared by the example and the tests.
using System;
using System.Linq;
using System.Reflection;
using Sky.Audio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class SceneBuilder
{
    public static T Make<T>(string name, params object[] shared) where T : Component
    {
        return (T)Make(typeof(T), name, null, shared);
    }

    static Component Make(Type type, string name, Transform parent, object[] shared)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        gameObject.SetActive(false);
        var component = gameObject.AddComponent(type);
        foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (field.GetValue(component) == null)
                field.SetValue(component, shared.FirstOrDefault(field.FieldType.IsInstanceOfType)
                    ?? Fresh(field.FieldType, field.Name, component.transform, shared));
        gameObject.SetActive(true);
        return component;
    }

    static object Fresh(Type type, string name, Transform parent, object[] shared)
    {
        if (type == typeof(GameObject))
            return new GameObject(name) { transform = { parent = parent } };
        if (type == typeof(Sprite))
            return new Sprite { name = name };
        return typeof(Component).IsAssignableFrom(type) ? Make(type, name, parent, shared) : null;
    }

    /// <summary>
    /// The sound effects with blank placeholder clips named after their group and index.
    /// </summary>
    public static AudioContext2D Audio()
    {
        var audio = Make<AudioContext2D>("audio");
        audio.groups = new[] { "FrequentUI", "RareUI" }.Select(group => new AudioContext2D.SFXGroup
        {
            name = group,
            clips = Enumerable.Range(0, 5).Select(index => new AudioClip { name = group + " " + index }).ToArray(),
        }).ToArray();
        return audio;
    }

    /// <summary>
    /// Runs frames of 0.1 s for the given time.
    /// </summary>
    public static void Frames(float seconds)
    {
        int frames = (int)Math.Round(seconds / 0.1f);
        for (int frame = 0; frame < frames; frame++)
            Engine.Frame(0.1f);
    }

    public static void Click(Button button)
    {
        button.OnPointerClick(new PointerEventData());
    }
}
