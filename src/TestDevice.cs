/*
 * Serializable pair of a device's name and id.
 */
using DesperateDevs.Logging;
using Entitas;
using Entitas.Unity.VisualDebugging;
using UnityEngine;

[System.Serializable]
public class TestDevice {

    public string name;
    public string id;
    
}
