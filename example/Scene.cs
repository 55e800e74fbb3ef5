// The host's part of the scene, as Unity would build it: one GameObject per script, each public
// field of a Unity type filled as the Inspector would, the scripts linked to each other, and the
// lobby server stand-in behind APIManager.url.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds a new set of script instances each time it is constructed, while DataBase and
/// InitManager.allyRoster stay static, so a second Scene opens on the saved game the first one
/// left.
/// </summary>
public class Scene
{
    /// <summary>
    /// Each Scene starts its own listener on a free loopback port, and the constructor passes its
    /// url to APIManager so that posts arrive here.
    /// </summary>
    public readonly LobbyServer lobbyServer = new LobbyServer();

    // InitManager first, so the roster is loaded before any other script wakes
    static readonly Type[] scriptTypes =
    {
        typeof(InitManager), typeof(DailyChestManager), typeof(InvocationManager), typeof(MenuKepperManager),
        typeof(MenuInventario), typeof(MenuAlliesManager), typeof(QuestBehaviour), typeof(APIManager), typeof(TurnBehaviour)
    };

    // Fields that point at another script's GameObject
    static readonly Dictionary<string, Type> links = new Dictionary<string, Type>
    {
        ["objectMenuInventarioBehaviour"] = typeof(MenuInventario), ["menuInventarioScript"] = typeof(MenuInventario),
        ["objectAPIBehaviour"] = typeof(APIManager), ["APIBehaviourScript"] = typeof(APIManager),
        ["menuAllyScript"] = typeof(MenuAlliesManager), ["menuKepperScript"] = typeof(MenuKepperManager),
        ["questBehaviourScript"] = typeof(QuestBehaviour),
    };

    // Array lengths, as far as the scripts index them
    static readonly Dictionary<string, int> lengths = new (int length, string[] fields)[]
    {
        (1, new[] { "obtainedEspecialCurrencySprites" }),
        (2, new[] { "animatorVendor", "shineAnim", "buttonsObj", "audioClipKeeper", "animatorTablon" }),
        (3, new[] { "animatorChest", "emptyChest", "imgRewardChest", "animAura", "imgLevelSpells" }),
        (5, new[] { "animAllyInvoke", "alliesObj", "auras", "starImages", "orbImages", "orbTexts", "newTexts", "animatorAura" }),
        (6, new[] { "starSprites", "bannerSprites", "levelSpellsSprites" }),
        (7, new[] { "animOffer", "animatorOffer", "animatorShop", "textProductos", "textExtra" }),
        (15, new[] { "goldItems" }),
        (21, new[] { "orbSprites", "expItems", "ascendItems" }),
        (22, new[] { "textCurrency" }),
        (59, new[] { "obtainedItemsFS", "obtainedItemsTextFS", "obtainedExtraItems" }),
        (69, new[] { "imgInvt", "imgInvtKepper" }),
        (70, new[] { "animAllies", "spritesAllies", "imgBanner1", "imgBanner2", "imgBanner3", "imgBanner4", "imgBanner5", "imgBanner6" }),
    }.SelectMany(group => group.fields.Select(field => (field, group.length))).ToDictionary(p => p.field, p => p.length);

    readonly Dictionary<Type, MonoBehaviour> scripts = new Dictionary<Type, MonoBehaviour>();
    bool loaded;

    public Scene()
    {
        foreach (Type type in scriptTypes)
        {
            scripts[type] = (MonoBehaviour)New(type, type.Name);
        }
        // Added to the script's own GameObject after the script itself, so a
        // GetComponent<AudioSource>() in that script's Start finds it; the name given here
        // replaces the owner's name, which yields lines such as sfxInvocation.Play().
        New(typeof(AudioSource), "sfxInvocation", scripts[typeof(InvocationManager)].gameObject);
        New(typeof(AudioSource), "sfxKeeper", scripts[typeof(MenuKepperManager)].gameObject);

        foreach (MonoBehaviour script in scripts.Values)
        {
            // Only public instance fields are filled; private fields such as a cached component
            // stay null until the script's Start sets them.
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type element = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                // Link names take priority over the type rules: the field receives the other
                // script's GameObject, and the script fetches the component itself, as
                // MenuKepperManager.Start does.
                if (links.TryGetValue(field.Name, out Type linked))
                {
                    field.SetValue(script, scripts[linked].gameObject);
                }
                else if (field.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(element))
                {
                    // Every array field of a Unity type needs an entry in lengths, or this lookup
                    // throws KeyNotFoundException and the Scene cannot be built; arrays of plain
                    // types keep the script's own value.
                    Array array = Array.CreateInstance(element, lengths[field.Name]);
                    for (int i = 0; i < array.Length; i++)
                    {
                        // Each element gets a name such as goldItems[2], which is what the tests
                        // compare.
                        array.SetValue(New(element, $"{field.Name}[{i}]"), i);
                    }
                    field.SetValue(script, array);
                }
                else if (typeof(UnityEngine.Object).IsAssignableFrom(element))
                {
                    // A single object is named after its field, and a GameObject starts inactive
                    // because the stub's active flag defaults to false.
                    field.SetValue(script, New(element, field.Name));
                }
            }
        }
        Get<APIManager>().url = lobbyServer.url;
    }

    public T Get<T>() where T : MonoBehaviour => (T)scripts[typeof(T)];

    public MonoBehaviour Get(Type type) => scripts[type];

    // Every Awake, then every Start, once
    public void Load()
    {
        // Runs only once, because Program calls it at the first method click and again at the end
        // of input.
        if (loaded) return;
        loaded = true;
        // Both passes walk scriptTypes in order, so every Awake finishes before any Start runs,
        // and InitManager's roster load comes first.
        foreach (string step in new[] { "Awake", "Start" })
        {
            foreach (Type type in scriptTypes)
            {
                // NonPublic is needed because the scripts declare these messages private, as void
                // Start() is; a type that lacks the method is skipped by the null check.
                type.GetMethod(step, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)?.Invoke(scripts[type], null);
            }
        }
    }

    // A GameObject, a component on its own GameObject (or on the one given), or an asset
    static UnityEngine.Object New(Type type, string name, GameObject owner = null)
    {
        if (type == typeof(GameObject)) return new GameObject(name);
        if (!typeof(Component).IsAssignableFrom(type))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        owner = owner ?? new GameObject(name);
        // AddComponent<T> carries a new() constraint, so it is called through reflection; it names
        // the component after its owner, and the next line renames it.
        Component component = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(owner, null);
        component.name = name;
        return component;
    }
}
