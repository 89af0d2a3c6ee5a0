// The Unity player's part of loading: the content that the scenes hand to the game's objects, read from
// src/Resources/ (copied beside the build) as Unity would hand over its assets.
using UnityEngine;

public static class Content
{
    public static T Load<T>(string path) where T : Object => Resources.Load<T>(path);

    // A scene directory or other component gets its serialized values from src/Resources/<path>.json.
    public static T Fill<T>(T component, string path) where T : Object
    {
        JsonUtility.FromJsonOverwrite(System.IO.File.ReadAllText(System.IO.Path.Combine(Resources.root, path + ".json")), component);
        return component;
    }

    // The object every scene has: saved data, the content directories and the battle statistics.
    public static GameObject BootGame()
    {
        var go = StandIn.Build("Game", typeof(GameData), typeof(GameDirectory), typeof(GameplayStatistics));
        var directory = go.GetComponent<GameDirectory>();
        StandIn.Set(directory, "statDirectory", Load<StatDirectory>("StatDirectory"));
        StandIn.Set(directory, "spellDirectory", Load<SpellDirectory>("SpellDirectory"));
        StandIn.Set(directory, "weaponDirectory", Load<WeaponDirectory>("WeaponDirectory"));
        StandIn.Set(directory, "heroDirectory", Load<HeroDirectory>("HeroDirectory"));
        StandIn.Set(directory, "skillDirectory", Load<SkillDirectory>("SkillDirectory"));
        go.SetActive(true);
        return go;
    }
}
