using System;
using UnityEngine;
using Xunit;

// The engine's scene, Time and Input are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with an empty scene and builds it as a scene load does.
public abstract class Scene
{
    protected Scene()
    {
        Engine.Clear();
    }

    // An inactive GameObject, so that components added to it wait for Activate.
    protected static GameObject Build(string name = "go", Transform parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.parent = parent;
        return go;
    }

    // Adds a T to a new GameObject, lets set fill its fields, then activates it.
    protected static T Make<T>(Action<T> set, GameObject go = null) where T : Component, new()
    {
        go = go ?? Build();
        T component = go.AddComponent<T>();
        set(component);
        go.SetActive(true);
        return component;
    }

    protected static void Frames(int count, float deltaTime = 1 / 60f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(deltaTime);
        }
    }

    protected static void Near(float expected, float actual, float tolerance = 0.01f)
    {
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
    }

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        Assert.True((expected - actual).magnitude <= tolerance, $"expected {expected}, was {actual}");
    }
}
