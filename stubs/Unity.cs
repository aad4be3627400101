// Plain stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Video, TMPro): only the
// members this project calls, plus what a host needs to load a scene and advance time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        public string name;
    }

    public class GameObject {
        readonly List<Component> _components = new List<Component>();
        public readonly Transform transform = new Transform();
        public bool activeSelf = true;

        public GameObject() { transform.gameObject = this; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // Unassigned serialized fields of the project's scripts get blank objects, as a prefab fills them.
        public Component AddComponent(Type type) {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            _components.Add(component);
            foreach (var field in type.GetFields()) {
                if (field.DeclaringType.Namespace == null && typeof(Object).IsAssignableFrom(field.FieldType)
                        && field.GetValue(component) == null) {
                    var blank = field.FieldType == typeof(Transform) ? new GameObject().transform
                        : typeof(Component).IsAssignableFrom(field.FieldType) ? new GameObject().AddComponent(field.FieldType)
                        : (Object)Activator.CreateInstance(field.FieldType);
                    blank.name = field.Name;
                    field.SetValue(component, blank);
                }
            }
            return component;
        }

        public void SetActive(bool value) {
            if (activeSelf != value) {
                activeSelf = value;
                SendMessage(value ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>
        /// Only parameterless methods are called, and a component without the named method is
        /// skipped silently, unlike Unity, whose SendMessage by default reports an error when no
        /// receiver exists.
        /// </summary>
        public void SendMessage(string methodName) {
            foreach (var component in _components.ToArray()) {
                call(component, methodName);
            }
        }

        internal static void call(object target, string methodName) {
            for (var type = target.GetType(); type != null; type = type.BaseType) {
                var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null) {
                    method.Invoke(target, null);
                    return;
                }
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component {
        public Vector3 localScale = Vector3.one;
    }

    public class MonoBehaviour : Component {
        static readonly List<Tuple<MonoBehaviour, string, float>> _invokes = new List<Tuple<MonoBehaviour, string, float>>();
        static float _time;

        /// <summary>
        /// The delay counts against the stub's own clock, which moves only when the host calls
        /// RunInvokes, not against engine time as in Unity.
        /// </summary>
        public void Invoke(string methodName, float time) {
            _invokes.Add(Tuple.Create(this, methodName, _time + time));
        }

        public void CancelInvoke(string methodName) {
            _invokes.RemoveAll(i => i.Item1 == this && i.Item2 == methodName);
        }

        // Called by the host each frame with the scaled frame time.
        public static void RunInvokes(float deltaTime) {
            _time += deltaTime;
            foreach (var invoke in _invokes.ToArray()) {
                if (invoke.Item3 <= _time && _invokes.Remove(invoke)) {
                    GameObject.call(invoke.Item1, invoke.Item2);
                }
            }
        }
    }

    public static class Time {
        public static float timeScale = 1;
        /// <summary>
        /// Never set by this stub, so it stays 0 unless the host writes it, unlike Unity, which
        /// updates it every frame.
        /// </summary>
        public static float deltaTime;
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    }

    public struct Vector2Int {
        public int x, y;

        public Vector2Int(int x, int y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color clear { get { return new Color(0, 0, 0, 0); } }

        public static void RGBToHSV(Color rgb, out float H, out float S, out float V) {
            float max = Math.Max(rgb.r, Math.Max(rgb.g, rgb.b));
            float delta = max - Math.Min(rgb.r, Math.Min(rgb.g, rgb.b));
            V = max;
            S = max > 0 ? delta / max : 0;
            H = delta == 0 ? 0
                : max == rgb.r ? ((rgb.g - rgb.b) / delta + 6) % 6 / 6
                : max == rgb.g ? ((rgb.b - rgb.r) / delta + 2) / 6
                : ((rgb.r - rgb.g) / delta + 4) / 6;
        }

        public static Color HSVToRGB(float H, float S, float V) {
            Func<float, float> channel = n => {
                var k = (n + H * 6) % 6;
                return V - V * S * Math.Max(0, Math.Min(k, Math.Min(4 - k, 1)));
            };
            return new Color(channel(5), channel(3), channel(1), 1);
        }

        public override string ToString() {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Texture : Object { }
    public class RenderTexture : Texture { }

    public static class Graphics {
        /// <summary>
        /// Empty body: nothing is copied into dest, unlike Unity, which renders the source into the
        /// target texture.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
    }
}

namespace UnityEngine.UI {

    public class Image : MonoBehaviour {
        public Sprite sprite;
        public Color color;
        public float fillAmount;
    }

    public class Button : MonoBehaviour {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent {
            readonly List<Action> _listeners = new List<Action>();

            public void AddListener(Action call) { _listeners.Add(call); }

            public void RemoveListener(Action call) { _listeners.Remove(call); }

            public void Invoke() { foreach (var call in _listeners.ToArray()) call(); }
        }
    }
}

namespace UnityEngine.Video {

    public class VideoClip : Object { }

    public class VideoPlayer : MonoBehaviour {
        public VideoClip clip;
    }
}

namespace TMPro {

    public class TextMeshProUGUI : UnityEngine.MonoBehaviour {
        public string text;
    }
}
