using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the "MainMenu" and "GamePlay" scenes in code, as their scenes would wire them: each
/// manager on an object of its own name, each of its GameObject, Image and Text fields on an object
/// named after the field, one name one object in a scene. Panels and buttons start hidden.
/// </summary>
public static class Scenes
{
    private static readonly Dictionary<string, GameObject> Named = new Dictionary<string, GameObject>();

    public static void Register()
    {
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("GamePlay", GamePlay);
    }
    private static void MainMenu()
    {
        Named.Clear();
        Manager<ManagerMainMenu>();
        Manager<ManagerLevelSelection>();
    }
    private static void GamePlay()
    {
        Named.Clear();
        var game = Manager<ManagerGame>();
        new GameObject("ButtonNextLevel", game.PanelGameComplete);
        foreach (var level in game.Levels)
        {
            level.SetActive(false);
            level.AddComponent<TriggerLevelOver>().LevelTimer = 60;
            level.AddComponent<ManagerParking>().FillBarParking = new GameObject("FillBarParking", level).AddComponent<Image>();
        }
        var trophy = Manager<ManagerTrophy>();
        trophy.TrohpiesInLevel = Enumerable.Range(1, 20).Select(level => level + 2).ToList();
        new GameObject("PlayerCar").AddComponent<IRDSCar>();
    }
    private static T Manager<T>() where T : MonoBehaviour
    {
        var manager = Object(typeof(T).Name).AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(manager, Object(field.Name));
            }
            else if (field.FieldType == typeof(List<GameObject>))
            {
                field.SetValue(manager, Enumerable.Range(1, 20).Select(i => Object(field.Name + i)).ToList());
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(manager, Object(field.Name).AddComponent(field.FieldType));
            }
        }
        return manager;
    }
    private static GameObject Object(string name)
    {
        if (!Named.TryGetValue(name, out var found))
        {
            Named[name] = found = new GameObject(name);
            found.SetActive(!name.StartsWith("Panel") && !name.StartsWith("Plane") && !name.StartsWith("Button"));
            if (name.StartsWith("Toggle"))
            {
                found.AddComponent<Toggle>();
            }
        }
        return found;
    }
}
