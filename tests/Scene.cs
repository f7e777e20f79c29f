using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one world, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: a fresh world and save for each test, and the objects a stage
/// scene holds.
/// </summary>
public abstract class Scene
{
    protected Scene()
    {
        Host.NewScene();
        PlayerPrefs.DeleteAll();
        GameInfo.savedata = new GameInfo.SaveData();
    }

    protected static T[] Many<T>(int count, Func<int, T> make)
    {
        return Enumerable.Range(0, count).Select(make).ToArray();
    }

    protected static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    protected static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // The player with its models, the managers with two life images, and the end point.
    protected static PlayerState MakeStage()
    {
        GameObject managers = new GameObject("GameManager");
        managers.AddComponent<ScoreManager>();
        managers.AddComponent<GameManager>().LifeImage = Many(2, i => new GameObject("Life" + i));
        new GameObject("EndFilter").AddComponent<Animator>();
        new GameObject("EndPoint").AddComponent<EndPoint>();

        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        foreach (string model in new[] { "Model(Origin)", "Model(Magenta)", "Model(Cyan)", "Model(Yellow)" })
        {
            Child(model, player).AddComponent<SpriteRenderer>().sortingLayerName = "Player";
        }
        PlayerState state = player.AddComponent<PlayerState>();
        state.BreathGage = Hidden("BreathGage");
        state.CorrectEffect = Many(4, i => new GameObject("Effect" + i).AddComponent<ParticleSystem>());
        player.AddComponent<PlayerMove>();
        return state;
    }

    protected static Collider2D Contact(string tag)
    {
        return new GameObject(tag) { tag = tag }.AddComponent<BoxCollider2D>();
    }
}
