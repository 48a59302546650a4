// The hooks a host program needs and Unity keeps inside: run a frame, set the finger and the
// screen, register assets, layers and scenes, and deliver collisions. Part of the engine
// stand-in; the game's scripts never call it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static IEnumerable<GameObject> world { get { return GameObject.s_World.ToArray(); } }

        // One frame, as long as one physics step and scaled by timeScale: Start for each enabled
        // script not yet started, then, while time runs, FixedUpdate and one physics step, then Update.
        public static void runFrame()
        {
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            foreach (MonoBehaviour b in scripts())
            {
                if (!b.m_Started && isRunning(b))
                {
                    b.m_Started = true;
                    b.call("Start");
                }
            }
            if (Time.timeScale > 0f)
            {
                callAll("FixedUpdate");
                foreach (GameObject go in world.Where(o => o.activeInHierarchy))
                {
                    Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        go.transform.position = go.transform.position + (Vector3)body.velocity * Time.fixedDeltaTime;
                        go.transform.rotation = Quaternion.Euler(0f, 0f, go.transform.rotation.eulerAngles.z + body.angularVelocity * Time.fixedDeltaTime);
                    }
                }
            }
            callAll("Update");
            Input.s_Down = false;
            Input.s_Up = false;
            Time.realtimeSinceStartup += Time.fixedDeltaTime;
        }

        public static void setScreen(int _width, int _height)
        {
            Screen.width = _width;
            Screen.height = _height;
        }

        public static void pressMouse(float _x, float _y)
        {
            moveMouse(_x, _y);
            Input.s_Down = true;
            Input.s_Held = true;
        }

        public static void moveMouse(float _x, float _y)
        {
            Input.mousePosition = new Vector3(_x, _y, 0f);
        }

        public static void releaseMouse()
        {
            Input.s_Up = Input.s_Held;
            Input.s_Held = false;
        }

        public static void setPersistentDataPath(string _path)
        {
            Application.s_PersistentDataPath = _path;
        }

        // A registered asset stays out of the world and is found by Resources.Load.
        public static void registerAsset(string _path, Object _asset)
        {
            GameObject go = _asset as GameObject;
            if (go != null)
            {
                removeFromWorld(go);
            }
            Resources.s_Assets[_path] = _asset;
        }

        public static void registerScene(string _sceneName, Action _build)
        {
            SceneManager.s_Scenes[_sceneName] = _build;
        }

        // The name of the scene built last.
        public static string sceneName { get { return SceneManager.s_SceneName; } }

        public static void registerLayer(string _layerName)
        {
            LayerMask.s_Layers.Add(_layerName);
        }

        // _object is hit by _other: its scripts' OnCollisionEnter2D are called.
        public static void collide(GameObject _object, GameObject _other)
        {
            _object.SendMessage("OnCollisionEnter2D", new Collision2D(_other));
        }

        // _other enters _object's trigger: its scripts' OnTriggerEnter2D are called.
        public static void trigger(GameObject _object, GameObject _other)
        {
            _object.SendMessage("OnTriggerEnter2D", _other.GetComponent<Collider2D>());
        }

        private static void removeFromWorld(GameObject _go)
        {
            GameObject.s_World.Remove(_go);
            foreach (Transform child in _go.transform)
            {
                removeFromWorld(child.gameObject);
            }
        }

        private static bool isRunning(MonoBehaviour _b)
        {
            return _b.enabled && _b.gameObject.activeInHierarchy;
        }

        private static MonoBehaviour[] scripts()
        {
            return world.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToArray();
        }

        private static void callAll(string _methodName)
        {
            foreach (MonoBehaviour b in scripts())
            {
                if (b.m_Started && isRunning(b))
                {
                    b.call(_methodName);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();

        internal static string s_SceneName;

        // Clears the world and builds the scene the host registered under that name.
        public static void LoadScene(string _sceneName)
        {
            foreach (GameObject go in EngineHost.world)
            {
                go.destroyTree();
            }
            s_SceneName = _sceneName;
            s_Scenes[_sceneName]();
        }
    }
}
